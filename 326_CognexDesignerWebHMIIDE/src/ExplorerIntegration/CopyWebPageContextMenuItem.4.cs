/*
 * Adds a Copy entry to the explorer context menu that is shown only when exactly one web page node
 * is selected. Execute exports that node's web page as project content, serializes it to a string
 * and puts it on the clipboard under a data format name taken from the resources.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.Core.Internal.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Composition;
using System.Windows;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.WebHMI.Controls;

    /// <summary>
    /// Represents the Copy ContextMenu control.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Properties.Resources), "Copy", OrderSet = 1, CategorySet = "5Edit")] //// Category and Order match constants for Edit > Copy & Paste
    internal class CopyWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        public void Execute(IBaseNode[] selectedNodes)
        {
            // Only the first selected node is used; an empty array or a node of another type
            // yields null, and nothing is copied.
            WebPageNode item = selectedNodes.FirstOrDefault() as WebPageNode;
            if (item == null)
            {
                return;
            }

            WebPage webPage = item.Subject as WebPage;
            if (webPage == null)
            {
                return;
            }
            // The cast throws InvalidCastException if Export returns anything other than
            // ProjectContent.
            ProjectContent webpageContent = (ProjectContent)webPage.Export();
            String serializedWebpage = WebPageSerializer.Instance.Serialize(webpageContent);
            Clipboard.SetData(Resources.EditorProjectContentDataFormat, serializedWebpage);
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // This entry has no submenu.
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }


        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The exact type check hides the entry for subclasses of WebPageNode, although the
            // `as` cast in Execute would accept them.
            if (selectedNodes.Count() == 1 && selectedNodes.First().GetType() == typeof(WebPageNode))
            {
                return true;
            }

            return false;
        }
    }
}
