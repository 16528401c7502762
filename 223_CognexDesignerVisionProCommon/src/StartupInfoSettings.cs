namespace Cognex.Designer.VisionPro.Common
{
    /// <summary>
    /// The names of the start-up settings that <see cref="ProjectLoadParameters"/> reads and writes; no part held them.
    /// The project path is the name the designer's start (part 189) asks for before it loads the project; the other
    /// names are not in the sources (value not in the sources).
    /// </summary>
    public static class StartupInfoSettings
    {
        public const string ProjectPath = "-project";

        // value not in the sources
        public const string IsBlankProject = "-blank";

        // value not in the sources
        public const string NewProjectTypeCreate = "-newprojecttype";

        // value not in the sources
        public const string AddPluginFolder = "-addplugins";

        // value not in the sources
        public const string Password = "-password";

        // The blank project's setting holds the list of plug-ins of the new project, as in the other copy
        // (Internal/ProjectLoadParameters.cs), which reads both from one name.
        public const string NewProjectPlugins = IsBlankProject;
    }
}
