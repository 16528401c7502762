namespace Cognex.Designer.Sequences.Internal.Blocks.Collection
{
    /// <summary>
    /// Pin names of the compose collection block: its output, and its inputs by element index.
    /// </summary>
    internal static class Resource
    {
        internal const string Collection = "Collection";
        internal const string InputNameFormatString = "Element{0}";
    }
}
