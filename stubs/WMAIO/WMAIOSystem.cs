// Stand-in for the WMAIO library's system part, which is not to be had here.
using System;
using System.IO;

namespace WMAIO.WSystem
{
    public static class WMAIOSystem
    {
        /// <summary>
        /// The running program's folder.
        /// </summary>
        public static string ApplicationDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); }
        }

        /// <summary>
        /// Shows or hides the soft input panel's button; this machine has none, so it does nothing.
        /// </summary>
        public static void setSIPbuttonVisiblity(bool visible)
        {
        }
    }
}
