/*
 * Stress-tests line drawing with a fixed array of randomly placed, randomly coloured points. The
 * points are drawn each frame as a line list. Each move jitters every point by a few pixels, and a
 * reset scatters them across the screen again.
 */
using WMAIO.Graphic;
using System.Drawing;

namespace WMAIOTest
{
    public class lineTest : aTest
    {
        private WMAIOPoint[] _linePoints = null;
        private System.Random _rn = null;
        private int _pointCount = 200;

        public lineTest() : base()
        {
            _info = "Line draw test (" + _pointCount + " points)";
            Visible = true;
            _rn = new System.Random();
            _linePoints = new WMAIOPoint[_pointCount];
            // The colour comes from a random non-negative int, so FromArgb reads its top byte as
            // alpha, and that alpha never exceeds 127.
            for (int a = 0; a < _pointCount; a++)
                _linePoints[a] = new WMAIOPoint(_rn.Next(0, WMAIOBridge.Screen.width),
                                                _rn.Next(0, WMAIOBridge.Screen.height),
                                                Color.FromArgb(_rn.Next(0, int.MaxValue)));
        }

        public override void doDraw()
        {
            WMAIOBridge.core.Driver.DrawLine(_linePoints, WMAIOPrimitives.pLineList);
        }

        public override void move()
        {
            for (int a = 0; a < _linePoints.Length; a++)
            {
                // Next's upper bound is exclusive, so each step is -5 to 5 on each axis. Points
                // are not clamped and can wander off screen.
                _linePoints[a].x += _rn.Next(-5, 6);
                _linePoints[a].y += _rn.Next(-5, 6);
            }
        }

        public override void resetTest()
        {
            for (int a = 0; a < _pointCount; a++)
            {
                _linePoints[a].x = _rn.Next(0, WMAIOBridge.Screen.width);
                _linePoints[a].y = _rn.Next(0, WMAIOBridge.Screen.height);
                _linePoints[a].color.SysColor = Color.FromArgb(_rn.Next(0, int.MaxValue));
            }
        }
    }
}
