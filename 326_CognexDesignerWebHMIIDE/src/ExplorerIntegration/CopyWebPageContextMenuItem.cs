/*
 * Adds a "Copy" entry to the explorer context menu that puts a serialized web page on the
 * clipboard. IsVisible shows the entry only when exactly one node is selected and that node's
 * runtime type is exactly WebPageNode. Execute then exports the node's WebPage subject and
 * serializes the result with the injected serializer. It stores the text under the "WebHMIPage"
 * clipboard format. GetInternalMetaData and GetSubItems both return null.
 */
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using System.Composition;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [ExportContextMenuEntry(typeof(Resources), "Copy", null, OrderSet = 1, CategorySet = "5Edit")]
    [Shared]
    internal class CopyWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        private readonly ISerializer serializer;

        [ImportingConstructor]
        public CopyWebPageContextMenuItem(IDevEnvModeProvider modeProvider, ISerializer serializer)
            : base(modeProvider)
        {
            this.serializer = serializer;
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // An empty selection or a node of another type gives null here, so the command returns
            // without touching the clipboard.
            var node = selectedNodes.FirstOrDefault() as WebPageNode;
            if (node == null)
                return;
            var page = node.Subject as Cognex.Designer.WebHMI.Controls.WebPage;
            if (page == null)
                return;

            // The page is exported first, and the exported form is what gets serialized.
            var exportedPage = page.Export(new Core.ObjectModel.Internal.ExportContext(page));
            var jsonPage = serializer.Serialize(exportedPage);

            // Anything that reads this data back from the clipboard has to use the same format
            // name.
            Clipboard.SetData("WebHMIPage", jsonPage);
        }

        public Cognex.Designer.IDE.Explorer.ContextMenu.ContextMenuEntryMetadata GetInternalMetaData(Cognex.Designer.IDE.Explorer.IBaseNode[] selectedNodes)
        {
            return null;
        }

        public System.Collections.Generic.IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(Cognex.Designer.IDE.Explorer.IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(Cognex.Designer.IDE.Explorer.IBaseNode[] selectedNodes)
        {
            if (selectedNodes.Count() != 1)
                return false;
            // This exact type comparison rejects subclasses of WebPageNode, which the "as" cast in
            // Execute would accept.
            if (selectedNodes.First().GetType() != typeof(WebPageNode))
                return false;
            return true;
        }
    }
}
