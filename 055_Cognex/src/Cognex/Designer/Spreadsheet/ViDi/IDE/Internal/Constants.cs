namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal
{
    /// <summary>
    /// Fixed names of the deep-learning workspace storage in a project.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The folder of the project's local storage that holds the training workspaces (the
        /// "ViDi2 folder" that the path-length warning names).
        /// </summary>
        internal const string ViDiWorkspacesPath = "ViDi2";
    }
}
