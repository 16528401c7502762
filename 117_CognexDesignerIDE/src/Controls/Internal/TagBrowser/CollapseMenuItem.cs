/*
 * Context-menu entry that collapses every selected tree node. It is always visible, and it is
 * enabled only while some selected node is expanded and has children.
 */
namespace Cognex.Designer.IDE.Controls.Internal.TagBrowser
{
    using ICSharpCode.TreeView;
    using System.Linq;
    using Internal.Guards;

    [ExportTagTreeNodeContextMenuEntry(HeaderSet = "_Collapse")]
    internal sealed class CollapseMenuItem : ISharpTreeNodeContextMenuEntry
    {
        public bool IContextMenuEntry_IsEnabled(SharpTreeNode[] selectedNodes)
        {
            // Any returns false for an empty selection, so the entry is disabled then.
            return selectedNodes.Any(a => a.Children.Count > 0 && a.IsExpanded);
        }

        public bool IContextMenuEntry_IsVisible(SharpTreeNode[] selectedNodes)
        {
            return true;
        }

        public void Execute(SharpTreeNode[] selectedNodes)
        {
            // Deeper nodes (higher Level) are collapsed before shallower ones, and leaves or
            // already collapsed nodes are set to collapsed as well.
            foreach (var node in selectedNodes.OrderByDescending(a => a.Level))
            {
                node.IsExpanded = false;
            }
        }

        bool ISharpTreeNodeContextMenuEntry.IsEnabled(SharpTreeNode[] selectedNodes)
        {
            return this.IContextMenuEntry_IsEnabled(selectedNodes);
        }

        bool ISharpTreeNodeContextMenuEntry.IsVisible(SharpTreeNode[] selectedNodes)
        {
            return this.IContextMenuEntry_IsVisible(selectedNodes);
        }
    }
}
