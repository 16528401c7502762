/*
 * Adds a Copy entry to the explorer context menu for a single web page node. Execute exports the
 * selected page through an export context and serializes the result with the injected serializer.
 * It then puts the resulting string on the clipboard under the "CognexWebPage" format, which the
 * paste entry reads back. IsVisible limits the entry to a selection of exactly one node whose
 * runtime type is WebPageNode.
 */
using Cognex.Designer.Core.Internal.Serialization;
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
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.Copy), CategorySet = "5Edit", OrderSet = 1)]
    [Shared]
    internal class CopyWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        #region construction
        [ImportingConstructor]
        public CopyWebPageContextMenuItem(IDevEnvModeProvider modeProvider, ISerializer serializer)
            : base(modeProvider)
        {
            _serializer = serializer;
        }
        #endregion

        #region IBaseNodeContextMenuEntry
        public void Execute(IBaseNode[] selectedNodes)
        {
            // Only the first selected node is used, and nothing happens unless it is a WebPageNode
            // whose subject is a WebPage that also implements IExportable.
            if (selectedNodes.FirstOrDefault() is WebPageNode node
                && node.Subject is Controls.WebPage webPage
                && webPage is Core.ObjectModel.Internal.IExportable exportable)
            {
                var content = webPage.Export(new Core.ObjectModel.Internal.ExportContext(exportable));
                var clipBoardData = _serializer.Serialize(content);
                // The format name must match the one PasteWebPageContextMenuItem reads, or a later
                // paste finds nothing.
                Clipboard.SetData("CognexWebPage", clipBoardData);
            }
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // no submenu
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            // no separator for this menu item
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The exact type comparison means a subclass of WebPageNode does not show the entry,
            // and selecting more than one node hides it as well.
            if ((selectedNodes.Count() == 1) && selectedNodes.First().GetType() == typeof(WebPageNode))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Private members
        private ISerializer _serializer;
        #endregion
    }
}
