/*
 * Pastes a web page from the clipboard into the explorer tree under a web pages category node.
 * IsVisible and Execute both rely on FindParentTypeFromNode, which climbs from the selected node
 * through explorer folder nodes until it reaches a WebPagesCategoryNode. The entry therefore
 * appears only for a single selection that is the category itself or a folder inside it. Execute
 * reads clipboard text, deserializes it into project content and renames it to be unique among the
 * service's child components. It then builds a page from that content, files it under the selected
 * folder path and adds it to the service.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "Paste", CategorySet = "5Edit", OrderSet = 1)]
    internal class PasteWebPageContextMenuItem : BaseNodeContextMenuEntry
    {
        /// <summary>
        /// Turns the clipboard text back into ProjectContent in Execute; supplied by the importing
        /// constructor.
        /// </summary>
        private readonly ISerializer _pageSerializer;
        private readonly IRegister _register;

        [ImportingConstructor]
        public PasteWebPageContextMenuItem(
            IDevEnvModeProvider modeProvider,
            ISerializer serializer,
            IRegister register) : base(modeProvider)
        {
            _pageSerializer = serializer;
            _register = register;
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // Only the first node is used, because IsVisible hides the entry unless exactly one
            // node is selected; an empty array gives null, which FindParentTypeFromNode turns into
            // an early return.
            IBaseNode selectedNode = selectedNodes.FirstOrDefault();

            var section = FindParentTypeFromNode(selectedNode);
            if (section == null)
                return;

            // Clipboard data that is missing or not a string becomes null through the as cast, and
            // the paste ends without any change.
            var copiedPage = Clipboard.GetData(DataFormats.StringFormat) as string;

            if (copiedPage == null)
                return;

            var project = _pageSerializer.Deserialize<ProjectContent>(copiedPage);
            if (project == null)
                return;

            var source = (section as BaseNode).Subject as WebUIService;

            if (source == null)
                return;

            // Renames the pasted content against the names of the existing children, so a page
            // copied from this same service gets a different name instead of clashing with its
            // source.
            project.ContentPath = ObjectRegister.GenerateUniqueName(project.ContentPath, source.ChildComponents.Select(p => p.Name).ToList(), true);

            var newChildNode = ProjectContentFactories.CreateInstance(project);
            // Content that the factory builds into anything other than a WebPage is dropped and
            // nothing is added.
            var page = newChildNode as WebPage;
            if (page == null)
                return;

            // The folder path runs from the category node down to the selected node, so pasting on
            // a folder files the page inside that folder.
            page.DisplayFolder = section.GetPathToNode(selectedNode);

            source.AddChild(newChildNode);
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
            if (selectedNodes.Count() != 1)
            {
                return false;
            }

            var corFolder = FindParentTypeFromNode(selectedNodes.FirstOrDefault());

            return corFolder != null;
        }

        /// <summary>
        /// Recurses upward through Parent only while nodes are ExplorerFolderNode; any other node
        /// type, or null, ends the climb with null.
        /// </summary>
        private WebPagesCategoryNode FindParentTypeFromNode(IBaseNode baseNode)
        {
            if (baseNode == null)
            {
                return null;
            }

            if (baseNode is WebPagesCategoryNode)
            {
                return baseNode as WebPagesCategoryNode;
            }

            var folder = baseNode as ExplorerFolderNode;
            if (folder == null)
            {
                return null;
            }

            return FindParentTypeFromNode(folder.Parent);
        }
    }
}
