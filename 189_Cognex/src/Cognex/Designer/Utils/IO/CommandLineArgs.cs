using System;
using System.Linq;
using NLog;

namespace Cognex.Designer.Utils.IO
{
    /// <summary>
    /// The designer's and its launcher's command-line switches (no part holds this class): each is written
    /// <c>/Name=value</c> or <c>/Name</c> (names without case; a value may stand in quotes), as the launcher passes
    /// them on to the designer (part 422's Utilities.StartDesigner). CdpToLoad and Workspace are the format strings
    /// of the switches that the launcher writes.
    /// </summary>
    public static class CommandLineArgs
    {
        public const string CdpToLoad = " /CdpPath=\"{0}\"";
        public const string Workspace = " /Profile=\"{0}\"";

        public static string ProjectPath => Get("ProjectPath");
        public static bool HasProjectPath => !string.IsNullOrWhiteSpace(ProjectPath);
        public static string CdpPath => Get("CdpPath");
        public static bool HasCdpPath => !string.IsNullOrWhiteSpace(CdpPath);
        public static string Profile => Get("Profile");
        public static string RemoteDevice => Get("RemoteDevice");
        public static string StandAloneRuntime => Get("StandAloneRuntime");
        public static string RuntimePath => Get("RuntimePath");
        public static string RuntimeScale => Get("RuntimeScale");
        public static string Password => Get("Password");
        public static string LogFilePath => Get("LogFilePath");
        public static string Culture => Get("Culture");
        public static string PluginFolderOverride => Get("PluginFolder");
        public static bool EditPluginConfig => Has("EditPluginConfig");
        public static bool IsRuntimeMode => Has("Runtime");
        public static bool IsWindowedMode => Has("Windowed");
        public static bool IsMultiRunEnabled => Has("MultiRun");
        public static LogLevel LogLevelDevEnv => Level("LogLevelDevEnv");
        public static LogLevel LogLevelFile => Level("LogLevelFile");

        public static int? StartupDelay
        {
            get
            {
                string value = Get("StartupDelay");
                return value == null ? (int?)null : int.Parse(value);
            }
        }

        private static LogLevel Level(string name)
        {
            string value = Get(name);
            return string.IsNullOrWhiteSpace(value) ? null : LogLevel.FromString(value);
        }

        private static bool Has(string name)
        {
            return Find(name) != null;
        }

        /// <summary>The value of the switch, without quotes; null where it is not given or has no value.</summary>
        private static string Get(string name)
        {
            string arg = Find(name);
            int eq = arg == null ? -1 : arg.IndexOf('=');
            return eq < 0 ? null : arg.Substring(eq + 1).Trim('"');
        }

        private static string Find(string name)
        {
            return Environment.GetCommandLineArgs().Skip(1).FirstOrDefault(a =>
                (a.StartsWith("/") || a.StartsWith("-")) &&
                string.Equals(a.Substring(1).Split('=')[0], name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
