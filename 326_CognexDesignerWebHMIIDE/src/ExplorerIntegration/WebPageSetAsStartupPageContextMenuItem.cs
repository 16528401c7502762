/*
 * Adds a "set as startup page" entry to the explorer context menu, exported through the attribute
 * and shared by composition. The entry is visible when the selection is non-empty and holds only
 * web page nodes. It is enabled only when exactly one node is selected, the editor is in Create
 * mode and the service allows that page. Execute acts on that single selected page node.
 */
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
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.SetAsStartupPage), null,
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Startup16x16.png",
        CategorySet = "5SetAs",
        OrderSet = 1)]
    [Shared]
    internal class WebPageSetAsStartupPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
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
            // Without this check, All would return true for an empty selection and show the entry.
            if (!selectedNodes.Any())
            {
                return false;
            }

            return selectedNodes.All(n => n is WebPageNode);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            WebPageNode selected = GetSelectedPageNode(selectedNodes);

            // A multi-page selection is visible but disabled, because GetSelectedPageNode returns
            // null unless exactly one node is selected.
            return (selected != null && ModeProvider.Mode == Editor.Modes.DevEnvMode.Create && selected.CanSetAsStartupPage());
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // Does nothing unless exactly one web page node is selected.
            GetSelectedPageNode(selectedNodes)?.SetAsStartupPage();
        }

        private WebPageNode GetSelectedPageNode(IBaseNode[] selectedNodes)
        {
            if (selectedNodes.Count() != 1)
            {
                return null;
            }

            IBaseNode node = selectedNodes.First();

            return node as WebPageNode;
        }
    }
}
