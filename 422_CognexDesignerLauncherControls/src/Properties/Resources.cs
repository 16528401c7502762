namespace Cognex.Designer.Launcher.Controls.Properties
{
    /// <summary>
    /// The launcher controls' string resources (the .resx is not in the sources): the entries their view models
    /// read; values not in the sources, written from the keys.
    /// </summary>
    public static class Resources
    {
        public static string BaseProjectsViewModel_ConfirmationMessageTitle => "Confirmation";
        public static string BaseProjectsViewModel_ErrorTitle => "Error";
        public static string BaseProjectsViewModel_WarningTitle => "Warning";
        public static string BaseProjectsViewModel_LoadSystem => "LoadSystem";
        public static string BaseProjectsViewModel_LoadSystem_DefaultExt => ".cdp";
        public static string BaseProjectsViewModel_LoadSystem_Filter => "Designer project (*.cdp)|*.cdp";
        public static string BaseProjectsViewModel_OnProjectNameExist => "The project {0} exists already. Overwrite it?";
        public static string BaseProjectsViewModel_SelectProjectFolder => "Select a project folder.";
        public static string BaseProjectsViewModel_SelectProjectFolderDescription => "Select the project folder";
        public static string BaseProjectsViewModel_SelectProjectFolderTitle => "Project folder";
        public static string ProjectDirViewModel_ProjectFileName => ".cdp";
        public static string RecentTabViewModel_DefaultProjectRoot => "Designer";
        public static string RecentTabViewModel_DefaultProjectSubFolder => "Projects";
        public static string RecentTabViewModel_NewProject => "NewProject";
        public static string RecentTabViewModel_OpenRecentProject_OpenProjectErrorTitle => "Open project";
        public static string RecentTabViewModel_OpenRecentProject_ProjectDirNotFound => "The project folder {0} was not found.";
    }
}

namespace Cognex.Designer.Launcher.Controls
{
    /// <summary>The samples tab's texts (not in the sources; written from the keys).</summary>
    internal static class Strings
    {
        internal static string Error => "Error";
        internal static string InstalledSampleDisplayFormat => "{0} {1}";
        internal static string SampleProjectNotFound => "Sample project not found";
        internal static string SampleProjectNotFoundExpanded => "The sample project {0} was not found.";
    }
}
