namespace ViDiWorkspaceSync
{
    /// <summary>
    /// The constant that WorkspaceSyncInitializer names (the piece of the class that declared it is not in the sources).
    /// </summary>
    internal partial class WorkspaceSyncInitializer
    {
        /// <summary>
        /// The extension of a workspace exported by the designer, as the cell template exporter of this part names its
        /// exported workspace files.
        /// </summary>
        private const string ViDiDesignerWorkspaceExtension = ".vdws";
    }
}
