namespace Cognex.Designer.Sequences.IDE.Internal.Actions
{
    /// <summary>
    /// Names of the telemetry events the sequence edit actions track (no part holds them; the value
    /// follows the "[Sequences.IDE][...]" names the drag and drop manager tracks).
    /// </summary>
    internal static class StringTable
    {
        /// <summary>A block or link pasted into a sequence.</summary>
        internal const string EventLevel2 = "[Sequences.IDE][PasteComponent]";
    }
}
