// Stand-in for the WMAIO graphics library, which is not to be had here: the base of every object
// that the core moves and draws.
using System;

namespace WMAIO.Graphic
{
    public abstract class WMAIOGraphicObject : IDisposable
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// Degrees, turned about the object's centre.
        /// </summary>
        public int Rotation { get; set; }
        public float Scale { get; set; }
        /// <summary>
        /// Opacity, 0..1.
        /// </summary>
        public float Alpha { get; set; }
        public bool Visible { get; set; }

        public abstract void draw();

        public abstract void move();

        public abstract void moveDrag();

        public abstract bool makeSelected(int x, int y);

        public abstract void Dispose();
    }
}
