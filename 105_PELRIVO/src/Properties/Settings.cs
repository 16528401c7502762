namespace PELRIVO.Properties
{
    /// <summary>
    /// The application settings that clcExe reads (the licence tool's path, the icons' folder, on-line activation and its
    /// server); no part held them: written from the callers. The values come from the application's configuration file;
    /// on-line activation and server detection are off where the file does not set them.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        /// <summary>The licence tool's path, relative to the application's folder.</summary>
        [global::System.Configuration.ApplicationScopedSetting]
        public string CommandToolPath => (string)this["CommandToolPath"];

        /// <summary>The folder of the page icons, relative to the application's folder (ends with a separator).</summary>
        [global::System.Configuration.ApplicationScopedSetting]
        public string IconPath => (string)this["IconPath"];

        /// <summary>Whether activation goes to a licence server.</summary>
        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool Online => (bool)this["Online"];

        /// <summary>Whether the server is chosen from the activation ID's prefix (PrefixServerMap) rather than Server.</summary>
        [global::System.Configuration.ApplicationScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool AutoDetectServer => (bool)this["AutoDetectServer"];

        /// <summary>The licence server used when AutoDetectServer is off.</summary>
        [global::System.Configuration.ApplicationScopedSetting]
        public string Server => (string)this["Server"];

        /// <summary>Entries "prefix server": the server for the activation IDs whose first part is the prefix.</summary>
        [global::System.Configuration.ApplicationScopedSetting]
        public global::System.Collections.Specialized.StringCollection PrefixServerMap =>
            (global::System.Collections.Specialized.StringCollection)this["PrefixServerMap"];
    }
}
