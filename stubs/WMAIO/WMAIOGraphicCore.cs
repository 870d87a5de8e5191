// Stand-in for the WMAIO graphics library, which is not to be had here: the core that runs the
// frame loop over its objects on a driver.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WMAIO.Graphic
{
    public class WMAIOGraphicCore : IDisposable
    {
        private const int _fpsLimit = 30;
        private List<WMAIOGraphicObject> _objects = new List<WMAIOGraphicObject>();
        private Timer _timer = null;
        private int _frames = 0;
        private int _fps = 0;
        private int _fpsTicks = 0;

        public WMAIODriver Driver { get; private set; }
        public bool FpsUseLimiter { get; set; }
        public bool FpsDisplay { get; set; }

        public WMAIOGraphicCore(WMAIODriver driver)
        {
            Driver = driver;
            WMAIOBridge.core = this;
        }

        public void addObject(WMAIOGraphicObject obj)
        {
            _objects.Add(obj);
        }

        /// <summary>
        /// Runs the frame loop on the form's own thread, so the menu stays usable; the limiter is
        /// read here, once.
        /// </summary>
        public void StartDraw()
        {
            _fpsTicks = Environment.TickCount;
            _timer = new Timer();
            _timer.Interval = FpsUseLimiter ? 1000 / _fpsLimit : 1;
            _timer.Tick += new EventHandler(drawFrame);
            _timer.Enabled = true;
        }

        private void drawFrame(object sender, EventArgs e)
        {
            Driver.beginFrame();
            foreach (WMAIOGraphicObject obj in _objects)
            {
                if (obj.Visible)
                {
                    obj.move();
                    obj.draw();
                }
            }

            // Frames counted in the last whole second.
            _frames++;
            if (Environment.TickCount - _fpsTicks >= 1000)
            {
                _fps = _frames;
                _frames = 0;
                _fpsTicks = Environment.TickCount;
            }
            if (FpsDisplay)
                Driver.DrawText("fps", "fps: " + _fps, 10, 10);
            Driver.endFrame();
        }

        public void Dispose()
        {
            if (_timer != null)
                _timer.Dispose();
            foreach (WMAIOGraphicObject obj in _objects)
                obj.Dispose();
            Driver.Dispose();
        }
    }
}
