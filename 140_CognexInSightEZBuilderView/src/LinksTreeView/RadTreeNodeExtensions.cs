using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.TreeViewHelpers
{
    /// <summary>The links tree's reading of the element a tree collection node holds, called on the node.</summary>
    internal static class RadTreeNodeExtensions
    {
        public static TElement GetFromNode<TElement>(this RadTreeNode node) where TElement : class
        {
            return TreeViewCollection.GetFromNode<TElement>(node);
        }
    }
}
