/*
 * Adds a Configure entry to the explorer's context menu for nodes that implement
 * INodeWithConfigure. The entry shows only when exactly one node is selected and that node
 * supports configuring. Running it calls Configure on every selected node.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_Configure", OrderSet = 2, CategorySet = "0Custom")]
    [Shared]
    internal class ConfigureMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public ConfigureMenuItem(IDevEnvModeProvider modeProvider)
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
            // Count() == 1 limits this to a single selection, so All checks just that one node; an
            // empty selection fails the first test.
            return (selectedNodes.Count() == 1) && selectedNodes.All(n => n is INodeWithConfigure);
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // The cast throws InvalidCastException for any node that does not implement
            // INodeWithConfigure.
            foreach (var n in selectedNodes)
            {
                ((INodeWithConfigure)n).Configure();
            }
        }
    }
}
