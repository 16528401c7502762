namespace ViDiEditorActions
{
    /// <summary>
    /// The texts that the deep-learning editor's main-menu entries build their paths and log lines with.
    /// </summary>
    internal static class AppConstants
    {
        /// <summary>Splits the levels of a main-menu path (the menu manager splits paths at the pipe).</summary>
        internal const string PassMenuSeparator = "|";

        /// <summary>Logged (with the command's text) when a command runs with no editor attached.</summary>
        internal const string ControllerNotDefined = "No deep-learning editor is attached to the command ";

        /// <summary>Logged (with the command's text) when a command throws.</summary>
        internal const string ErrorWhileExecutingCommand = "Error while executing the command ";
    }
}
