/*
 * Copies a single selected web page to the clipboard from the Explorer context menu: IsVisible
 * shows the entry only when exactly one node whose type is exactly WebPageNode is selected, and
 * Execute exports that node's WebPage, serializes the export with jsonSerializer and stores it
 * under the WebHMI page data format.
 */
using System.Linq;
using System.Composition;
using System.Windows;

using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.Serialization.Json;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources;
    [Shared, ExportContextMenuEntry(typeof(Resources), nameof(Resources.Copy), Order = 1, Category = ExplorerCategory.Edit)]
    internal partial class CopyWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        #region IContextMenuEntry members

        public void Execute(IBaseNode[] selectedNodes)
        {
            // Only the first selected node is used; an empty selection or a first node of another
            // type gives null, and nothing is copied.
            var node = selectedNodes.FirstOrDefault() as WebPageNode;
            if (node == null)
            {
                return;
            }

            var page = node.Subject as WebPage;
            if (page == null)
            {
                return;
            }

            // The page is exported through an ExportContext built from the page itself, and that
            // exported form is what gets serialized.
            var copyPage = page.Export(new ExportContext(page));
            var data = jsonSerializer.Serialize(copyPage);
            Clipboard.SetData(Resources.WebHmiCopyPageTo_DataFormat, data);
        }

        public Cognex.Designer.IDE.Explorer.ContextMenu.ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public System.Collections.Generic.IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The exact runtime type is compared, so a node derived from WebPageNode does not
            // match, and zero or several selected nodes also hide the entry.
            if (selectedNodes.Count() != 1 ||
                selectedNodes.First().GetType() != typeof(WebPageNode))
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
