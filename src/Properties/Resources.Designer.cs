using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace WMAIOTest.Properties
{
    internal class Resources
    {
        private static ResourceManager _resMgr = null;
        private static CultureInfo _resCulture = null;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resMgr == null)
                {
                    _resMgr = new ResourceManager("WMAIOTest.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resMgr;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return _resCulture;
            }
            set
            {
                _resCulture = value;
            }
        }
    }
}
