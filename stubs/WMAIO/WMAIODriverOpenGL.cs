// Stand-in for the WMAIO library's OpenGL ES driver: this machine has no OpenGL ES, so it draws
// the way the GDI driver does.
using System.Windows.Forms;

namespace WMAIO.Graphic.Drivers
{
    public class WMAIODriverOpenGL : WMAIODriverGDI
    {
        public WMAIODriverOpenGL(Form form, WMAIOScreenSetting setting) : base(form, setting)
        {
        }
    }
}
