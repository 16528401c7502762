/*
 * Provides the explorer's Copy entry for web pages. When exactly one web page node is selected, it
 * exports that page to project content, serializes the content to an XML string and puts the
 * string on the clipboard under a custom data format that the Paste entry reads back.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
    {
    [ExportContextMenuEntry(typeof(Resources), "Copy", OrderSet = 1, CategorySet = "5Edit")]
    [Shared]
    internal class CopyWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
        {
        #region Implementation of IBaseNodeContextMenuEntry

        public void Execute(IBaseNode[] selectedNodes)
            {
            // Only the first selected node is used. Execute returns without touching the clipboard
            // when that node is not a web page node or its subject is not a WebPage.
            WebPageNode node = selectedNodes.FirstOrDefault() as WebPageNode;
            if (node == null)
                return;

            WebPage webPage = node.Subject as WebPage;

            if (webPage == null)
                return;

            ProjectContent projectContent = webPage.Export(new Core.ObjectModel.Internal.ExportContext(webPage));
            string xml = ServiceLocator.Get<ISerializer>().Serialize(projectContent);
            // The paste entry reads the clipboard with this same format key, so the two must stay
            // in step or paste finds nothing.
            Clipboard.SetData(Resources.CopyDataFormat, xml);
            }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes) => null;

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes) => null;

        public bool IsVisible(IBaseNode[] selectedNodes)
            {
            // The exact type comparison hides the entry for subclasses of WebPageNode, while the
            // cast in Execute would accept them; more than one selected node also hides it.
            if (selectedNodes.Count() == 1 && selectedNodes.First().GetType() == typeof(WebPageNode))
                return true;

            return false;
            }

        #endregion // Implementation of IBaseNodeContextMenuEntry
        }
    }
