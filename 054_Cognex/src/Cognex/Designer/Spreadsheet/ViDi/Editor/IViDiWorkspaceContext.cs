namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    /// <summary>
    /// Workspace context.
    /// </summary>
    public interface IViDiWorkspaceContext
    {
        /// <summary>
        /// Gets the editor mode.
        /// </summary>
        EditorMode Mode { get; }

        /// <summary>
        /// Gets the fixture cell location, i.e. C3.
        /// </summary>
        string FixtureCellLocation { get; }

        /// <summary>
        /// Starts refixturing operation.
        /// </summary>
        void StartRefixturing();
    }
}
