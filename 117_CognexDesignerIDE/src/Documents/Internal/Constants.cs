namespace Cognex.Designer.IDE.Documents.Internal
{
    /// <summary>
    /// Names shared by the docking layout code.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Name of the anchorable pane that new tool windows are docked into (LayoutInitializer).
        /// The default layout files that name the pane are not in the sources; the id is the pane's name.
        /// </summary>
        public const string InspectorId = "Inspector";
    }
}
