namespace Cognex.Designer.IDE.Controls.Internal.FlatTree
{
    using System.Windows;
    using ViewModel;

    /// <summary>
    /// The row of a flattened tree (table).
    /// </summary>
    internal sealed class FlatTreeRow
    {
        /// <summary>
        /// The indent unit to use for each row level.
        /// </summary>
        public const double IndentWidth = 14;

        /// <summary>
        /// Prepares this flat tree row.
        /// </summary>
        /// <param name="node">The tree node this row corresponds to.</param>
        /// <param name="level">The nesting level of this node.</param>
        /// <param name="hasChildren">Whether this node has child node(s) or not.</param>
        public FlatTreeRow(RegisterTreeNodeViewModel node, int level, bool hasChildren)
        {
            // Values are stored as given, without checks. Level only scales Indent, and
            // HasChildren is kept apart from Node.
            this.Node = node;
            this.Level = level;
            this.HasChildren = hasChildren;
        }

        /// <summary>
        /// Gets the tree node corresponding to this row.
        /// </summary>
        public RegisterTreeNodeViewModel Node { get; }

        /// <summary>
        /// Gets the level of this row.
        /// </summary>
        public int Level { get; }

        /// <summary>
        /// Gets whether or not this row has children.
        /// </summary>
        public bool HasChildren { get; }

        /// <summary>
        /// Gets the indent to use for this row in the visuals.
        /// </summary>
        public Thickness Indent => new Thickness(this.Level * IndentWidth, 0, 0, 0);
    }
}
