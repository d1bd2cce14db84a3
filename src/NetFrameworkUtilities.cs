using System;

namespace CydeLin.CSI
{
    public static class NetFrameworkUtilities
    {
        /// <summary>
        /// The version of the framework the program runs on.
        /// </summary>
        public static Version GetVersion()
        {
            return Environment.Version;
        }
    }
}
