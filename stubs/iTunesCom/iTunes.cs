// Stand-in for iTunes detection: iTunes counts as installed when ITUNES_VERSION names its version.
using System;

namespace iTunesCom
{
    public static class iTunes
    {
        /// <summary>
        /// The oldest iTunes the device library works with.
        /// </summary>
        public static readonly Version MinimumVersion = new Version(8, 0);

        public static bool Detect()
        {
            return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ITUNES_VERSION"));
        }

        public static bool CheckVersion()
        {
            return new Version(Environment.GetEnvironmentVariable("ITUNES_VERSION")) >= MinimumVersion;
        }
    }
}
