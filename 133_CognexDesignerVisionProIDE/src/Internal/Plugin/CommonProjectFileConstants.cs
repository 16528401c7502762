namespace Cognex.Designer.VisionPro.IDE.Internal.Plugin
{
    /// <summary>
    /// Names of the project file that part 133's plug-in editor reads and writes (the class is not in the sources): the
    /// open dialog's filter over project files, and the entry of the project's zip that holds its plug-in settings (the
    /// entry the plug-in manager reads back).
    /// </summary>
    internal static class CommonProjectFileConstants
    {
        public const string Filter = "Project files (*" + global::Cognex.Designer.Utils.Project.ProjectUtilities.ProjectExtension + ")|*" + global::Cognex.Designer.Utils.Project.ProjectUtilities.ProjectExtension;

        public static class Plugins
        {
            public const string SettingsFilename = "ProjectPluginSettings.json";
        }
    }
}
