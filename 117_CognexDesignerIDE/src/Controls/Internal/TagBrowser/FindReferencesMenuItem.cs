namespace Cognex.Designer.IDE.Controls.Internal.TagBrowser
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Internal.Search;
    using ICSharpCode.TreeView;
    using System.Linq;
    using Guards;
    using Cognex.Designer.IDE.Internal.Services.Browser;

    [ExportTagTreeNodeContextMenuEntry(HeaderSet = "_Find References", IconSet = "Images/Search.png")]
    internal sealed class FindReferencesMenuItem : ISharpTreeNodeContextMenuEntry
    {
        /// <summary>
        /// Is enabled when in design mode.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns>
        /// true or false.
        /// </returns>
        public bool IContextMenuEntry_IsEnabled(SharpTreeNode[] selectedNodes)
        {
            // Searching for references is offered only while not running.
            return !Host.RunTimeEnabled;
        }

        /// <summary>
        /// Is visible when a single browser node is selected.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns> true or false.</returns>
        public bool IContextMenuEntry_IsVisible(SharpTreeNode[] selectedNodes)
        {
            // Both checks are needed: Execute casts every node to BrowserBaseNode and would throw
            // on any other node type.
            return selectedNodes.Length == 1 && selectedNodes.All(a => a is BrowserBaseNode);
        }

        /// <summary>
        /// Opens a search for references to the path of each selected node.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        public void Execute(SharpTreeNode[] selectedNodes)
        {
            foreach (var node in selectedNodes)
            {
                // A direct cast throws on a wrong type rather than giving null, so the null check
                // only skips null entries in the array.
                var n = (BrowserBaseNode)node;
                if (n != null)
                {
                    // The loop allows several nodes, but the visibility rule limits it to one, so
                    // at most one search opens.
                    Searcher.OpenSearch(n.Path);
                }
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
