namespace Cognex.InSight.EasyBuilder.ViewModels
{
    /// <summary>
    /// The naming rule of a job-builder tool's cells: "tool.cell", with the local marker in front of a cell that is
    /// local to the tool (the snippet updater strips that marker and splits names at the '.').
    /// </summary>
    public static class EzSnippet
    {
        /// <summary>
        /// The marker that begins a local cell's name; it sits in the hidden string table (index 908, as the snippet
        /// updater reads it).
        /// </summary>
        public static string LocalMarker => ResourceStrings.ShQpdN13MC(908);

        public static string AssembleFullCellName(string toolName, string cellName, bool isLocal)
        {
            return (isLocal ? LocalMarker : string.Empty) + toolName + "." + cellName;
        }
    }
}
