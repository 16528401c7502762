/*
 * Context-menu entry in the "4Prop" category that calls EditProperties on the selected web page
 * nodes. It appears only when every selected node is a WebPageNode. It is enabled only in
 * configuration mode and only when exactly one node is selected.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.ServiceLocator;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using CWIDE = Cognex.Designer.IDE.Internal;
using Res = Cognex.Designer.WebHMI.IDE.Properties.Resources;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [Shared]
    [ExportContextMenuEntry(typeof(Res), "_Properties", OrderSet = 1, CategorySet = "4Prop")]
    internal class WebPagePropertiesContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <inheritdoc />
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes) => null;

        /// <inheritdoc />
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes) => null;

        /// <inheritdoc />
        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // This guard is needed because All returns true for an empty selection.
            if (0 == selectedNodes.Count()) return false;
            return selectedNodes.All(n => n is WebPageNode);
        }

        /// <inheritdoc />
        public override bool IsEnabled(IBaseNode[] selectedNodes) => DevEnvMode.Configuration == ModeProvider.Mode && 1 == selectedNodes.Count();

        /// <inheritdoc />
        public void Execute(IBaseNode[] selectedNodes)
        {
            // The cast relies on IsVisible having admitted only WebPageNode items. Enablement
            // allows a single node, but the loop would handle several.
            foreach (var node in selectedNodes)
            {
                ((WebPageNode)node).EditProperties();
            }
        }
    }
}
