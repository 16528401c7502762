using ICSharpCode.TreeView;

namespace Cognex.Designer.IDE.Controls.Internal.TagBrowser
{
    /// <summary>
    /// A context menu action run on the nodes currently selected in the tree. IsVisible decides
    /// whether the entry appears at all, and IsEnabled decides whether it can be clicked.
    /// </summary>
    internal interface ISharpTreeNodeContextMenuEntry
    {
        /// <summary>
        /// Returns true, if the entry can be invoked on the given selection.
        /// </summary>
        bool IsVisible(SharpTreeNode[] selectedNodes);

        /// <summary>
        /// Returns true, if the entry can be used in the UI (e.g. the context menu item is enabled).
        /// </summary>
        bool IsEnabled(SharpTreeNode[] selectedNodes);

        /// <summary>
        /// Invokes/executes the entry.
        /// </summary>
        void Execute(SharpTreeNode[] selectedNodes);
    }
}
