/*
 * A falling, swaying, spinning sprite whose state reset randomizes. Each move adds a fixed fall
 * step and a fixed rotation step. It also advances a phase angle that swings X along a sine, wraps
 * phase and rotation into 0–360, and re-randomizes the sprite once it passes the screen bottom.
 * draw is empty, because textureTest passes sprites to DrawSprite instead.
 */
using WMAIO.Graphic;

namespace WMAIOTest
{
    class sprite : WMAIOGraphicObject 
    {
        /// <summary>
        /// This is shared by all instances and seeded once from TickCount, so every sprite draws
        /// from one sequence.
        /// </summary>
        private static System.Random _rn = null;
        private int _krokDole = 0;
        private int _uholKrok = 0;
        private float _krokStrana = 0;
        private float _rotationStrana = 0;
        private float _rotationStranaM = 0;

        public sprite() : base()
        {
            Visible = true;
            if (_rn == null)
            {
                _rn = new System.Random(System.Environment.TickCount);
            }
        }

        public void reset()
        {
            X = _rn.Next(32, WMAIOBridge.Screen.width - 32);
            Y = _rn.Next(-20, WMAIOBridge.Screen.height); 
            

            _krokDole = _rn.Next(4, 8) ;
            _uholKrok =_rn.Next(-5, 6);
            _krokStrana = (float)_rn.Next(50, 500) / 1000;
            _rotationStranaM = (float)_rn.Next(300, 500) / 100;
            _rotationStrana = _rn.Next(0, 359);

            Rotation = _rn.Next(0, 359);
            Width = _rn.Next(20, 70);
            Height = Width;
            Alpha = (float)_rn.Next(30, 100) / 100;
            Scale = (float)_rn.Next(50, 300) / 100;
        }

        public override void draw()
        {
        }

        public override void move()
        {
            Rotation = Rotation + _uholKrok;

            Y = Y + _krokDole;
            _rotationStrana = _rotationStrana + _krokStrana;
            // Sin takes radians, so a phase step of 0.05–0.499 gives a slow sway with an amplitude
            // of 3–4.99 pixels. For example, amplitude 4 at phase 1.57 moves X by +3 after
            // truncation.
            X = X + (int)(System.Math.Sin(_rotationStrana) * _rotationStranaM);

            if (Y < 0 && Y > WMAIOBridge.Screen.height)
                reset();

            if (_rotationStrana > 360)
                _rotationStrana = 0;
            if (_rotationStrana < 0)
                _rotationStrana = 360;
            if (Rotation > 360)
                Rotation = 0;
            if (Rotation<0)
                Rotation = 360;
            if (Y > WMAIOBridge.Screen.height)
                reset();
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
