namespace Cognex.Designer.Deployer
{
    /// <summary>
    /// The names of the deployer's command-line arguments (written from Program's calls; no part held it). An argument is
    /// given as /name or /name=value (StartupInfo strips the leading slashes and dashes). Only the names "projectfile"
    /// and "overwritefolders" are in the sources (Program's messages); the others are value not in the sources, taken
    /// from the names of the members.
    /// </summary>
    public static class CommandLineStrings
    {
        public const string Alternate_Monitor = "alternatemonitor";

        public const string Deployment_Folder = "deploymentfolder";

        public const string Monitor_Index = "monitorindex";

        public const string Overwrite_Existing_Folders = "overwritefolders";

        public const string Project_File = "projectfile";

        public const string Project_Password = "password";

        public const string Runtime_Scaling = "runtimescaling";

        public const string Set_Left = "left";

        public const string Set_Top = "top";

        public const string Share_Ide_Resources = "shareideresources";

        public const string Show_Help = "help";

        public const string Show_Help_Alternate = "?";

        public const string Show_Help_Short = "h";

        public const string WINDOW_RUN = "windowed";
    }
}
