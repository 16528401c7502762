/*
 * Adds a Delete entry to the context menu that can act on several selected nodes at once.
 * Visibility needs a non-empty selection made only of ExplorerBaseNode instances, with at least
 * one of them deletable. Enabling is stricter: the mode must be Program and every node must be
 * deletable. The whole selection is passed to ExtendedTreeView in a single call.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_Delete", OrderSet = 1, CategorySet = "3Standard",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png")]
    [Shared]
    internal class DeleteMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public DeleteMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            return;
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Example: with three nodes and only one deletable, the entry shows because of Any,
            // but IsEnabled returns false because of All.
            return
                (selectedNodes.Count() != 0) &&
                    (selectedNodes.All(n => n is ExplorerBaseNode) &&
                    selectedNodes.Any(n => (n as ExplorerBaseNode).CanDelete()));
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // Deleting is allowed only in design mode.
            if (this.ModeProvider.Mode != DevEnvMode.Program)
            {
                // The mode check comes before the node checks, so outside Program mode no node's
                // CanDelete is called.
                return false;
            }

            // The as cast gives null for other node types, so this depends on every selected node
            // being an ExplorerBaseNode, as IsVisible requires.
            return
                selectedNodes.All(n => (n as ExplorerBaseNode).CanDelete());
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // Deletion is handed off as one batch rather than done node by node.
            ExtendedTreeView.DeleteNodes(selectedNodes);
        }
    }
}
