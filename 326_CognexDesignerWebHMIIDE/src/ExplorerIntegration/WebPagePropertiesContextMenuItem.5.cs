/*
 * Adds a Properties entry to the explorer context menu for web page nodes. It appears when every
 * selected node is a web page, is enabled only in design mode with a single selection, and opens
 * that page's property editor.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [ExportContextMenuEntry(typeof(Resources), "_Properties", OrderSet = 1, CategorySet = "4Prop")]
    [Shared]
    class WebPagePropertiesContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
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
            // An empty selection has to be rejected here because All returns true for an empty
            // sequence.
            if (selectedNodes.Count() == 0)
            {
                return false;
            }

            return selectedNodes.All(n => n is WebPageNode);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // With several web pages selected, the entry is still shown but disabled; outside
            // design mode it is disabled too.
            return ModeProvider.Mode == DevEnvMode.Design && (selectedNodes.Count() == 1);
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // The cast relies on IsVisible having required every node to be a WebPageNode; since
            // IsEnabled allows only one selection, the loop normally runs once.
            for (var i = 0; i < selectedNodes.Length; i++)
            {
                ((WebPageNode) selectedNodes[i]).EditProperties();
            }
        }
    }
}
