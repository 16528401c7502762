/*
 * Context menu entry that opens the properties editor for web page nodes. It is visible whenever
 * every selected node is a WebPageNode. It is enabled only in program mode with exactly one node
 * selected. Execute passes each selected node to WebPageNode.EditProperties.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;


namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Properties", CategorySet = "4Prop", OrderSet = 1)]
    internal class WebPagePropertiesContextMenuItem : BaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public WebPagePropertiesContextMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        #region IBaseNodeContextMenuEntry Members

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
            // An empty selection would pass the All check below (All over no items returns true),
            // so it is rejected first.
            if (selectedNodes.Count() == 0)
            {
                return false;
            }

            return selectedNodes.All(n => n is WebPageNode);
        }
        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // Outside program mode the entry stays visible but disabled.
            if (ModeProvider.Mode != DevEnvMode.Program)
            {
                return false;
            }

            return selectedNodes.Count() == 1;
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // The casts are unchecked; IsVisible has already limited the entry to selections made
            // up only of WebPageNode instances.
            foreach (var n in selectedNodes)
            {
                ((WebPageNode)n).EditProperties();
            }
        }

        #endregion
    }
}
