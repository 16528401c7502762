namespace Cognex.InSight.Properties
{
    /// <summary>
    /// The texts of the undo actions that drop a property's edit controls into the sheet, and of
    /// the sheet's clear-content and insert-references actions.
    /// </summary>
    internal static class Resources
    {
        internal static string DropBoolean { get { return "Drop Check Box"; } }
        internal static string DropCircle { get { return "Drop Circle"; } }
        internal static string DropColor { get { return "Drop Color"; } }
        internal static string DropFloat { get { return "Drop Float"; } }
        internal static string DropInteger { get { return "Drop Integer"; } }
        internal static string DropLine { get { return "Drop Line"; } }
        internal static string DropListBox { get { return "Drop List Box"; } }
        internal static string DropPoint { get { return "Drop Point"; } }
        internal static string DropRegion { get { return "Drop Region"; } }
        internal static string UndoActionClearContent { get { return "Clear Content {0}"; } }
        internal static string UndoReferences { get { return "Insert References"; } }
    }
}
