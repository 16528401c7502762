using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.TreeViewHelpers
{
    /// <summary>The links tree's lookups between tree collection nodes and the elements they hold, called on the node or tree.</summary>
    internal static class RadTreeNodeExtensions
    {
        public static TElement GetFromNode<TElement>(this RadTreeNode node) where TElement : class
        {
            return TreeViewCollection.GetFromNode<TElement>(node);
        }

        public static RadTreeNode FindNodeAssociatedWithData(this RadTreeView tree, object data)
        {
            return TreeViewCollection.FindNodeAssociatedWithData(tree, data);
        }
    }
}
