// Stand-in for the WMAIO graphics library, which is not to be had here: what the library's parts
// share, the running core and the screen, and its small types.
using System.Drawing;

namespace WMAIO.Graphic
{
    public static class WMAIOBridge
    {
        /// <summary>
        /// The running core, set by its constructor.
        /// </summary>
        public static WMAIOGraphicCore core = null;
        /// <summary>
        /// The drawing area in pixels, set by the driver.
        /// </summary>
        public static WMAIOScreen Screen = new WMAIOScreen();
    }

    public class WMAIOScreen
    {
        public int width = 0;
        public int height = 0;
    }

    public class WMAIOColor
    {
        public Color SysColor { get; set; }

        public WMAIOColor(Color color)
        {
            SysColor = color;
        }
    }

    public class WMAIOPoint
    {
        public int x;
        public int y;
        public WMAIOColor color;

        public WMAIOPoint(int x, int y, Color color)
        {
            this.x = x;
            this.y = y;
            this.color = new WMAIOColor(color);
        }
    }

    public enum WMAIOPrimitives
    {
        pLineList
    }

    public enum WMAIOObjectZero
    {
        ozBack
    }

    public enum WMAIOScreenSetting
    {
        Full
    }
}
