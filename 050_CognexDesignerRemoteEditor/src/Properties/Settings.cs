namespace Cognex.Designer.Remote.Editor.Properties
{
    /// <summary>
    /// The remote editor's application settings (as a generated settings class reads them).
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        /// <summary>
        /// The folder of the custom project templates under the public user data folder (the folder
        /// CustomProjectTemplateProvider reads them from).
        /// </summary>
        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("Projects")]
        public string CustomTemplatesFolderName => (string)this[nameof(CustomTemplatesFolderName)];

        /// <summary>
        /// The scheme put before a custom template's full path to make its URI (as the sample projects' URIs are made).
        /// </summary>
        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("file://")]
        public string VsixScheme => (string)this[nameof(VsixScheme)];
    }
}
