/*
 * Adds a Paste entry that recreates a web page from the "CognexWebPage" clipboard string written
 * by the copy entry. Execute climbs from the selected node through explorer folder nodes to the
 * enclosing web pages category and deserializes the clipboard text into ProjectContent. It then
 * renames the content so it cannot collide with the container's children, builds a component from
 * it, and adds it to the WebUIService under the selected node's folder path. A missing category,
 * missing clipboard string, null content or wrong subject type ends the call silently. IsVisible
 * uses the same parent search, so the entry shows only for one node inside a web pages category.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.Paste), CategorySet = "5Edit", OrderSet = 1)]
    [Shared]
    internal class PasteWebPageContextMenuItem: BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        #region construction
        [ImportingConstructor]
        public PasteWebPageContextMenuItem(IDevEnvModeProvider modeProvider, ISerializer serializer, IRegister register)
            : base(modeProvider)
        {
            _serializer = serializer;
            _register = register;
        }
        #endregion

        #region IBaseNodeContextMenuEntry
        public void Execute(IBaseNode[] selectedNodes)
        {
            IBaseNode containerNode = selectedNodes.FirstOrDefault();
            // This works for the category node itself or for any folder below it; any other node
            // gives null and the paste is abandoned.
            WebPagesCategoryNode webParentNode = FindParentNode(containerNode);
            if (webParentNode == null)
            {
                return;
            }

            // The type pattern also rejects a missing clipboard entry, since null is not a string.
            if (Clipboard.GetData("CognexWebPage") is not string clipBoardData)
            {
                return;
            }

            ProjectContent content = _serializer.Deserialize<ProjectContent>(clipBoardData);
            if (content == null)
            {
                return;
            }

            if (webParentNode.Subject is not WebUIService container)
            {
                return;
            }

            // The content path is made unique against the names of the container's current
            // children, so pasting the same page twice into one container yields two distinct
            // names.
            content.ContentPath = ObjectRegister.GenerateUniqueName(content.ContentPath, container.ChildComponents.Select(p => p.Name).ToList());

            // Both type checks must pass before anything is added; an instance that is not a
            // WebPage is built but never added to the container.
            if (ProjectContentFactories.CreateInstance(content) is IProjectComponent clonedWebPage)
            {
                if (clonedWebPage is WebPage clonedWebPageAsWebPage)
                {
                    // The display folder is the path from the category node down to the selected
                    // node, so the copy lands in the folder the user right-clicked.
                    clonedWebPageAsWebPage.DisplayFolder = webParentNode.GetPathToNode(containerNode);
                    container.AddChild(clonedWebPage);
                }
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
            // Exactly one node must be selected, and it must lie within a web pages category.
            if ((selectedNodes.Count() == 1) && FindParentNode(selectedNodes.FirstOrDefault()) is not null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region private
        /// <summary>
        /// Walks recursively up through ExplorerFolderNode parents and stops at the first
        /// WebPagesCategoryNode, at any other node type, or at a null parent.
        /// </summary>
        private WebPagesCategoryNode FindParentNode(IBaseNode node)
        {
            if (node == null)
            {
                return null;
            }

            if (node is WebPagesCategoryNode categoryNode)
            {
                return categoryNode;
            }
            else if (node is Cognex.Designer.IDE.Explorer.Nodes.Internal.ExplorerFolderNode folderNode)
            {
                return FindParentNode(folderNode.Parent);
            }

            return null;
        }

        private ISerializer _serializer;
        private IRegister _register;
        #endregion
    }
}
