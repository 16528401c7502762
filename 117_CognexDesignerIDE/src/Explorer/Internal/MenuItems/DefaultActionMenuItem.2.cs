/*
 * Adds the default-action entry to the context menu. Its header and default flag are built at run
 * time from the selected node, not taken from resources. It shows for a single ExplorerBaseNode
 * that has a default action name. It is enabled only while every selected node can run that
 * action.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// No resource key is given, because GetInternalMetaData supplies the header.
    /// </summary>
    [ExportContextMenuEntry(OrderSet = 1, CategorySet = "0Default")]
    [Shared]
    internal class DefaultActionMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public DefaultActionMenuItem(IDevEnvModeProvider modeProvider)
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
            // using first node for now
            var meta = new ContextMenuEntryMetadata();
            // The header is the first node's action name; First throws on an empty array.
            meta.Header = selectedNodes.First().DefaultActionName;
            meta.IsDefault = true;
            return meta;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // A node with a null or empty DefaultActionName hides the entry.
            return (selectedNodes.Count() == 1) && selectedNodes.All(n => (n is ExplorerBaseNode) && !string.IsNullOrEmpty(n.DefaultActionName));
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            foreach (var node in selectedNodes)
            {
                ((ExplorerBaseNode)node).ExecuteDefaultAction();
            }
        }

        /// <summary>
        /// Visibility and enabling are separate, so an entry can show but be disabled when
        /// CanExecuteDefaultAction is false.
        /// </summary>
        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // All returns true for an empty array.
            return selectedNodes.All(n => (n is ExplorerBaseNode) && (n as ExplorerBaseNode).CanExecuteDefaultAction);
        }
    }
}
