namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
    /// <summary>
    /// Main-menu paths of the help entries (written for the help actions that name them).
    /// </summary>
    internal static class S
    {
        public const string Adapter_MenuItem_AdapterUserGuide = "MainMenu/HelpMenu/HelpGroup";
        public const string Adapter_MenuItem_ExplorerReferenceGuide = "MainMenu/HelpMenu/HelpGroup";
        public const string Adapter_MenuItem_ReferenceGuide = "MainMenu/HelpMenu/HelpGroup";
        public const string Adapter_MenuItem_Support = "MainMenu/HelpMenu/HelpGroup";
        public const string Adapter_MenuItem_AdapterAbout = "MainMenu/HelpMenu/AboutGroup";
    }

    /// <summary>
    /// Adapter names that prefix the reference guides' menu paths.
    /// </summary>
    internal static class VisionProProjects
    {
        public const string InSightISC7800AdapterName = "ISC7800";
        public const string InSightISC8000AdapterName = "ISC8000";
    }
}
