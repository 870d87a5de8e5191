// Stand-in for the WMAIO graphics library, which is not to be had here: a graphic object that
// does nothing.
namespace WMAIO.Graphic.Objects
{
    public class WMAIOdummyObj : WMAIOGraphicObject
    {
        public override void draw()
        {
        }

        public override void move()
        {
        }

        public override void moveDrag()
        {
        }

        public override bool makeSelected(int x, int y)
        {
            return false;
        }

        public override void Dispose()
        {
        }
    }
}
