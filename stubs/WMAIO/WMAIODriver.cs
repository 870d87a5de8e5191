// Stand-in for the WMAIO graphics library, which is not to be had here: what the core and the
// drivers share.
using System;

namespace WMAIO.Graphic
{
    public abstract class WMAIODriver : IDisposable
    {
        /// <summary>
        /// Loads the image scaled to width x height and keeps it under name.
        /// </summary>
        public abstract void loadTexture(string name, string file, int width, int height);

        /// <summary>
        /// Draws each visible object with the texture kept under name.
        /// </summary>
        public abstract void DrawSprite(string name, WMAIOGraphicObject[] objects, WMAIOObjectZero zero);

        public abstract void DrawLine(WMAIOPoint[] points, WMAIOPrimitives primitive);

        public abstract void DrawText(string name, string text, float x, float y);

        /// <summary>
        /// Clears the back buffer to black.
        /// </summary>
        public abstract void beginFrame();

        /// <summary>
        /// Shows the back buffer on the form.
        /// </summary>
        public abstract void endFrame();

        public abstract void Dispose();
    }
}
