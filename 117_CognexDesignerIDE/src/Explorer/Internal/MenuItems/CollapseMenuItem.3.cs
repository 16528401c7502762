/*
 * Context-menu entry that collapses the selected explorer nodes and every node beneath them. It is
 * shown only when each selected node is an ExplorerBaseNode with at least one child. Execute
 * clears IsExpanded on each selected node and then walks its subtree recursively. It has no
 * submenu or metadata, and enabling follows the inherited edit-mode rule.
 */
using System.Linq;
using System.Composition;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.ContextMenu;


namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{    
    [Shared]
    [ExportContextMenuEntry(typeof (Properties.Resources), "Collapse", null, OrderSet = 1.0, CategorySet = "89Standard")]
    internal class CollapseMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public CollapseMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            
        }

        public System.Collections.Generic.IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All returns true for an empty array, so the entry also counts as visible when
            // nothing is selected.
            return selectedNodes.All(node => node is ExplorerBaseNode && node.Children.Count > 0);
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            foreach (var selectedNode in selectedNodes)
            {
                selectedNode.IsExpanded = false;
                CollapseChildNodes(selectedNode);
            }
        }

        /// <summary>
        /// Recurses depth-first, so nodes nested several levels down are collapsed too, not just
        /// the direct children.
        /// </summary>
        private static void CollapseChildNodes(IBaseNode node)
        {
            foreach (var child in node.Children)
            {
                child.IsExpanded = false;
                CollapseChildNodes(child);
            }
        }
    }
}
