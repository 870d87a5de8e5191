/*
 * Base class for the benchmark tests: draw runs the subclass's doDraw, then writes the _info label
 * through the driver. Selection and dragging do nothing.
 */
using WMAIO.Graphic;

namespace WMAIOTest
{
    public abstract class aTest : WMAIOGraphicObject
    {
        /// <summary>
        /// Each subclass constructor sets this, and it is shown as the label on every frame.
        /// </summary>
        internal string _info = null;

        public override void draw()
        {
            doDraw();
            WMAIOBridge.core.Driver.DrawText("fps", _info, 10, WMAIOBridge.Screen.width-10F);
        }

        public abstract void doDraw();

        public override void moveDrag()
        {
        }

        public override bool makeSelected(int x, int y)
        {
            return false;
        }

        public abstract override void move();

        public abstract void resetTest();

        public override void Dispose()
        {
        }
    }
}
