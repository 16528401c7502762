namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Texts and pin names of the sequence blocks. (A class in the blocks' own namespace: a Strings
    /// class of the global namespace would otherwise hide one that a using directive imports.)
    /// </summary>
    internal static class Strings
    {
        internal const string BadParent = "The parent of an inputs or outputs block must be a sub-sequence.";
        internal const string DecomposeCollectionBlock_InputPinName = "Collection";
        internal const string DecomposeCollectionBlock_PinNameTemplate = "Element{0}";
        internal const string DecomposeCollectionBlock_NotEnoughValues = "The collection holds fewer values than the block's collection size.";
        internal const string DecomposeCollectionBlock_WrongInputType = "The input value is not a collection.";
    }
}
