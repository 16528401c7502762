namespace Cognex.Designer.Scripting.IDE
{
    /// <summary>
    /// The keys under which a navigation to a script names a position in it (no part holds this class; written for the
    /// script navigator, which hands line, column and character position to Scripts.Edit as its line, start and end
    /// index: the keys are those the script tag searcher gives its results, "Line", "Start" and "End").
    /// </summary>
    public static class ScriptEditorIdentifierTypes
    {
        /// <summary>Key of the line to go to.</summary>
        public const string LineIdentifier = "Line";

        /// <summary>Key of the position the selection starts at.</summary>
        public const string ColumnIdentifier = "Start";

        /// <summary>Key of the position the selection ends at.</summary>
        public const string CharPositionIdentifier = "End";
    }
}
