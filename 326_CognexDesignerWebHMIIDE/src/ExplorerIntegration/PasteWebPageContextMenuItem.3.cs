/*
 * Provides the explorer's Paste entry for web pages. The entry is shown when the single selected
 * node is the web pages category node or a folder beneath it; FindParent finds that node by
 * walking up through folder nodes. Execute reads the XML the Copy entry left on the clipboard and
 * deserializes it to project content. It then renames the content so it does not clash with the
 * service's children, recreates the page and adds it to the service in the selected folder.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration    {

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "Paste", OrderSet = 1, CategorySet = "5Edit")]
    internal class PasteWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
        {
        #region Implementation of IBaseNodeContextMenuEntry

        public void Execute(IBaseNode[] selectedNodes)
            {
            IBaseNode selectedNode = selectedNodes.FirstOrDefault();
            WebPagesCategoryNode node = FindParent(selectedNode);
            if (node == null) { return; }

            // get the xml
            string xml = Clipboard.GetData(Resources.CopyDataFormat) as string;
            // With no string in this format on the clipboard, the cast yields null and nothing is
            // pasted.
            if (xml == null) { return; }
            ProjectContent projectContent = ServiceLocator.Get<ISerializer>().Deserialize<ProjectContent>(xml);
            if (projectContent == null) { return;}

            WebUIService webUiService = node.Subject as WebUIService;
            if (webUiService == null) { return; }

            // give the pasted web page a name not yet used by the service
            projectContent.ContentPath = ObjectRegister.GenerateUniqueName(projectContent.ContentPath, webUiService.ChildComponents.Select(c => c.Name).ToList(), true);

            // un-persist the web page
            IProjectComponent webPage = ProjectContentFactories.CreateInstance(projectContent);

            // Content that does not recreate a WebPage is dropped and never added to the service.
            if (webPage is WebPage localWebPage)
                {
                // The display folder is the path from the category node down to the selected node,
                // so pasting on a folder places the page inside that folder.
                localWebPage.DisplayFolder = node.GetPathToNode(selectedNode);

                // add the web page to the control
                webUiService.AddChild(webPage);
                }
            }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes) => null;

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes) => null;

        public bool IsVisible(IBaseNode[] selectedNodes) => selectedNodes.Count() == 1 && FindParent(selectedNodes.FirstOrDefault()) != null;

        #endregion // Implementation of IBaseNodeContextMenuEntry

        #region private methods
        /// <summary>
        /// Recursion climbs only through folder nodes, and any other node type or a null parent
        /// ends it with null. For example, folder B inside folder A under the category node returns
        /// the category node on the third call.
        /// </summary>
        private WebPagesCategoryNode FindParent(IBaseNode node)
            {
            if (node == null) { return null; }

            if (node is WebPagesCategoryNode webPagesCategoryNode) { return webPagesCategoryNode; }
            if (!(node is ExplorerFolderNode folderNode)) { return null; }

            return FindParent(folderNode.Parent);
            }
        #endregion // private methods
        }
    }
