namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System;

    /// <remarks>
    /// Derived from IComparable and IComparable&lt;IOcrMaxFontNode&gt; to accommodate .NET compliant generic data structures.
    /// </remarks>
    public interface IOcrMaxFontNode : IComparable, IComparable<IOcrMaxFontNode>
    {
        /// <summary>
        /// The name shown in the tree and list views.
        /// </summary>
        string Label { get; }

        void Delete();

        /// <summary>
        /// Returns false when the new name is rejected, so the view can keep the old label.
        /// </summary>
        bool Rename(string value);

        /// <summary>
        /// Child folders and characters of this node; a leaf returns an empty array.
        /// </summary>
        IOcrMaxFontNode[] ChildItems { get; }

        /// <summary>
        /// Only the characters below this node, without folder nodes.
        /// </summary>
        IOcrMaxFontCharacterNode[] Characters { get; }
    }
}
