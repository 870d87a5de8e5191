// Stand-in for the WMAIO library's GDI driver: draws with System.Drawing into a back buffer the
// size of the form's client area and paints it onto the form at each frame's end.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace WMAIO.Graphic.Drivers
{
    public class WMAIODriverGDI : WMAIODriver
    {
        private Form _form = null;
        private Bitmap _back = null;
        private Graphics _g = null;
        private Font _font = new Font(FontFamily.GenericSansSerif, 8f);
        private Dictionary<string, Bitmap> _textures = new Dictionary<string, Bitmap>();

        public WMAIODriverGDI(Form form, WMAIOScreenSetting setting)
        {
            _form = form;
            WMAIOBridge.Screen.width = form.ClientSize.Width;
            WMAIOBridge.Screen.height = form.ClientSize.Height;
            _back = new Bitmap(WMAIOBridge.Screen.width, WMAIOBridge.Screen.height);
            _g = Graphics.FromImage(_back);
        }

        public override void loadTexture(string name, string file, int width, int height)
        {
            // The file comes with the device's separators.
            using (Image img = Image.FromFile(file.Replace('\\', Path.DirectorySeparatorChar)))
                _textures[name] = new Bitmap(img, width, height);
        }

        public override void DrawSprite(string name, WMAIOGraphicObject[] objects, WMAIOObjectZero zero)
        {
            Bitmap tex = _textures[name];
            ColorMatrix cm = new ColorMatrix();
            using (ImageAttributes ia = new ImageAttributes())
            {
                foreach (WMAIOGraphicObject obj in objects)
                {
                    if (!obj.Visible)
                        continue;
                    float w = obj.Width * obj.Scale;
                    float h = obj.Height * obj.Scale;
                    cm.Matrix33 = obj.Alpha;
                    ia.SetColorMatrix(cm);
                    _g.TranslateTransform(obj.X + w / 2, obj.Y + h / 2);
                    _g.RotateTransform(obj.Rotation);
                    _g.DrawImage(tex, new Rectangle((int)(-w / 2), (int)(-h / 2), (int)w, (int)h),
                                 0, 0, tex.Width, tex.Height, GraphicsUnit.Pixel, ia);
                    _g.ResetTransform();
                }
            }
        }

        /// <summary>
        /// A line list: each pair of points is one segment, in its first point's colour. GDI pens
        /// have no alpha, so the colour is drawn opaque.
        /// </summary>
        public override void DrawLine(WMAIOPoint[] points, WMAIOPrimitives primitive)
        {
            using (Pen pen = new Pen(Color.Black))
            {
                for (int a = 0; a + 1 < points.Length; a += 2)
                {
                    pen.Color = Color.FromArgb(255, points[a].color.SysColor);
                    _g.DrawLine(pen, points[a].x, points[a].y, points[a + 1].x, points[a + 1].y);
                }
            }
        }

        /// <summary>
        /// Writes text in white; the device picks a font by name, this stand-in has one.
        /// </summary>
        public override void DrawText(string name, string text, float x, float y)
        {
            _g.DrawString(text, _font, Brushes.White, x, y);
        }

        public override void beginFrame()
        {
            _g.Clear(Color.Black);
        }

        public override void endFrame()
        {
            using (Graphics g = _form.CreateGraphics())
                g.DrawImageUnscaled(_back, 0, 0);
        }

        public override void Dispose()
        {
            foreach (Bitmap tex in _textures.Values)
                tex.Dispose();
            _g.Dispose();
            _back.Dispose();
            _font.Dispose();
        }
    }
}
