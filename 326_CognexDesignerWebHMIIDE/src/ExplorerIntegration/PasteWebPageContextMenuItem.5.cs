/*
 * Adds a Paste entry to the explorer context menu that turns web page content held on the
 * clipboard into a new page under the web pages category. IsVisible and Execute both resolve the
 * selection through GetWebPagesCategoryNode, which climbs folder nodes up to the category. Execute
 * then deserializes the clipboard text, replaces its path with a name from GenerateUniqueName,
 * builds it through the factory and adds it to the category's WebUIService.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [ExportContextMenuEntry(typeof(Resources), "Paste", OrderSet = 1, CategorySet = "5Edit")]
    [Shared]
    class PasteWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        public void Execute(IBaseNode[] selectedNodes)
        {
            // Only the first selected node is used; an empty array gives null, which
            // GetWebPagesCategoryNode turns into null, so nothing is pasted.
            IBaseNode parent = selectedNodes.FirstOrDefault();
            WebPagesCategoryNode categoryNode = GetWebPagesCategoryNode(parent);
            if (categoryNode == null)
            {
                return;
            }

            // The clipboard must hold a string under the project-content format; any other data
            // yields null and the paste is skipped without notice.
            var serialized = System.Windows.Clipboard.GetData(ResourceIds.ProjectContent) as string;

            if (serialized != null)
            {
                var webPageContent = JsonSerializationHelper.Deserialize<ProjectContent>(serialized);
                var webUIService = categoryNode.Subject as WebUIService;

                if (webPageContent != null && webUIService != null)
                {
                    // ContentPath is replaced by GenerateUniqueName's result, computed from the
                    // pasted path and the names of every existing child of the service. This runs
                    // before CreateInstance, so the instance is built from the final path.
                    webPageContent.ContentPath = ObjectRegister.GenerateUniqueName(webPageContent.ContentPath, webUIService.ChildComponents.Select(p => p.Name).ToList(), true);
                    var webPage = ProjectContentFactories.CreateInstance(webPageContent);

                    var page = webPage as WebPage;
                    if (page != null)
                    {
                        // The path runs from the category node to the selected node, so pasting on
                        // a nested folder places the page inside that folder. Content the factory
                        // builds as anything other than a WebPage is dropped without being added.
                        page.DisplayFolder = categoryNode.GetPathToNode(parent);
                        webUIService.AddChild(webPage);
                    }
                }
            }
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Shown only for exactly one node that is the category itself or reaches it through
            // folder nodes alone.
            if (selectedNodes.Count() == 1 && GetWebPagesCategoryNode(selectedNodes.FirstOrDefault()) != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A category node returns itself, a folder node recurses to its Parent, and a null node or
        /// any other node type returns null. Example: a folder inside a folder inside the category
        /// climbs twice and returns the category.
        /// </summary>
        private WebPagesCategoryNode GetWebPagesCategoryNode(IBaseNode node)
        {
            if (node == null)
            {
                return null;
            }

            var webPagesCategory = node as WebPagesCategoryNode;

            if (webPagesCategory == null && node is ExplorerFolderNode)
            {
                return GetWebPagesCategoryNode(((ExplorerFolderNode)node).Parent);
            }

            return webPagesCategory;
        }
    }
}
