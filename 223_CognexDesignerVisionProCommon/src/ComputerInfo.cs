using System.Globalization;

namespace Cognex.Designer.VisionPro.Common
{
    /// <summary>
    /// The computer's memory and operating system as the bootstrapper logs them (written for BootStrapper, no part held it).
    /// </summary>
    internal static class ComputerInfo
    {
        /// <summary>The total physical memory in megabytes.</summary>
        public static int GetTotalPhysicalMemory()
        {
            return (int)(new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / (1024 * 1024));
        }

        public static string GetOSName()
        {
            return new Microsoft.VisualBasic.Devices.ComputerInfo().OSFullName;
        }

        public static string GetOSVersion()
        {
            return new Microsoft.VisualBasic.Devices.ComputerInfo().OSVersion;
        }

        public static string GetOSLanguage()
        {
            return CultureInfo.InstalledUICulture.Name;
        }
    }
}
