/*
 * Adds a Properties entry for web page nodes in the explorer. The entry shows when every selected
 * node is a WebPageNode. It is enabled only in Configuration mode with exactly one node selected.
 * Execute calls EditProperties on each selected node.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Properties), CategorySet = "4Prop", OrderSet = 1)]
    [Shared]
    internal class WebPagePropertiesContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public WebPagePropertiesContextMenuItem(IDevEnvModeProvider modeProvider) 
            : base(modeProvider)
        {
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null; // no submenu
        }
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All returns true for an empty sequence, so an empty selection is rejected first.
            if (!selectedNodes.Any())
            {
                return false;
            }

            // Unlike the copy entry, the is test here also accepts subclasses of WebPageNode.
            return selectedNodes.All(n => n is WebPageNode);            
        }

        /// <summary>
        /// The entry can be visible for several pages while being enabled for only one.
        /// </summary>
        public override bool IsEnabled(IBaseNode[] selectedNodes) => ModeProvider.Mode == DevEnvMode.Configuration && selectedNodes.Count() == 1;
                
        public void Execute(IBaseNode[] selectedNodes)
        {
            // The hard cast depends on the same rule as IsVisible; any node that is not a
            // WebPageNode would throw InvalidCastException.
            foreach (var node in selectedNodes)
            {
                ((WebPageNode)node).EditProperties();
            }
        }
    }
}
