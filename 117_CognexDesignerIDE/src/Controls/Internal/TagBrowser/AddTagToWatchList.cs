/*
 * Context-menu entry for tag-browser nodes that adds each selected tag's path to the watch list
 * and then opens the tag watch tool window. It is shown only when every selected node is a tag
 * node, and it is always enabled.
 */
namespace Cognex.Designer.IDE.Controls.Internal.TagBrowser
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal.Services;
    using Cognex.Designer.IDE.Internal.Services.Browser;
    using ICSharpCode.TreeView;
    using Internal.Guards;
    using System.Linq;

    [ExportTagTreeNodeContextMenuEntry(HeaderSet = "_Add to WatchList", IconSet = "Images/WatchList.png")]
    internal sealed class AddTagToWatchList : ISharpTreeNodeContextMenuEntry
    {
        public bool IContextMenuEntry_IsEnabled(SharpTreeNode[] selectedNodes)
        {
            return true;
        }

        public bool IContextMenuEntry_IsVisible(SharpTreeNode[] selectedNodes)
        {
            // All returns true for an empty selection, so the entry is also visible when nothing
            // is selected.
            return selectedNodes.All(a => a is BrowserTagNode);
        }

        public void Execute(SharpTreeNode[] selectedNodes)
        {
            // Cast throws if any selected node is not a tag node, and IsVisible keeps such
            // selections off the menu.
            foreach (var node in selectedNodes.Cast<BrowserTagNode>())
            {
                WatchListService().TryAddToWatchList(node.Path);
            }

            // Runs once after the loop, whatever each TryAddToWatchList call returned.
            DocumentManager.ShowToolWindow(Constants.TagWatchViewGuid);
        }

        private static WatchListService WatchListService()
        {
            return (WatchListService)Host.Register.GetComponent("WatchListService");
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
