// Stand-in for the WMAIO library's IImagingFactory driver: this machine has no Windows Mobile
// imaging factory, so it draws the way the GDI driver does.
using System.Windows.Forms;

namespace WMAIO.Graphic.Drivers
{
    public class WMAIODriverIIMGFCTR : WMAIODriverGDI
    {
        public WMAIODriverIIMGFCTR(Form form, WMAIOScreenSetting setting) : base(form, setting)
        {
        }
    }
}
