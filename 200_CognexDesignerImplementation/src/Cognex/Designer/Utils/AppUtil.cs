using System.Diagnostics;
using System.Reflection;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// The versions of the running application, read from its entry assembly's file.
    /// </summary>
    public static class AppUtil
    {
        private static FileVersionInfo EntryFileVersion
        {
            get
            {
                var assembly = Assembly.GetEntryAssembly() ?? typeof(AppUtil).Assembly;
                return FileVersionInfo.GetVersionInfo(assembly.Location);
            }
        }

        /// <summary>The product version of the application, e.g. 3.1.0.</summary>
        public static string ProductVersion => EntryFileVersion.ProductVersion;

        /// <summary>The file version of the application's executable.</summary>
        public static string ApplicationFileVersion => EntryFileVersion.FileVersion;

        /// <summary>
        /// A file name for saving an error report: the application's name and the current time,
        /// e.g. MyApp_Error_20240131_142501.log.
        /// </summary>
        public static string GetDefaultErrorLogFileName()
        {
            var assembly = Assembly.GetEntryAssembly() ?? typeof(AppUtil).Assembly;
            return assembly.GetName().Name + "_Error_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log";
        }
    }
}
