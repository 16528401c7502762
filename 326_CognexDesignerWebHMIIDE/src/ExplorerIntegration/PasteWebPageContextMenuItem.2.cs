/*
 * Adds a Paste entry to the explorer context menu that turns clipboard XML into a new web page
 * under the web pages category. IsVisible and Execute both find the category node with
 * GetCategoryNode: it accepts the category node itself or a folder nested any depth under it.
 * Execute deserializes the clipboard content and renames it so it does not clash with the web UI
 * service's existing children. It then builds a component and, if that is a WebPage, files it
 * under the selected folder path and adds it to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using System.Composition;
using Cognex.Designer.WebHMI.Controls.Scripts;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources;
	[ExportContextMenuEntry(typeof(Resources), "Paste", OrderSet = 1, CategorySet = "5Edit")]
	[Shared]
	internal class PasteWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		public void Execute(IBaseNode[] selectedNodes)
		{
			// Only the first node is used; IsVisible shows the entry only when exactly one node is
			// selected.
			var node = selectedNodes.FirstOrDefault();
			var categoryNode = GetCategoryNode(node);
			if (categoryNode == null)
			{
				return;
			}

			// Reading the clipboard under the project component format yields null when no such
			// text is there, so nothing is pasted.
			string xml = System.Windows.Clipboard.GetData(ResourceStrings.ProjectComponentFormat) as string;
			if (xml != null)
			{
				var content = GlobalObjectRepositories.ProjectObjects.Deserialize<ProjectContent>(xml);
				if (content != null)
				{
					var webUIService = categoryNode.Subject as WebUIService;
					if (webUIService == null)
					{
						return;
					}

					// Pasting the same page twice gets a new name each time, because the name is
					// checked against every current child of the service.
					content.ContentPath =
						ObjectRegister.GenerateUniqueName(content.ContentPath,
							webUIService.ChildComponents.Select(p => p.Name).ToList(), true);
					IProjectComponent component = ProjectContentFactories.CreateInstance(content);
					WebPage page = component as WebPage;
					// A component that is not a WebPage is created but never added.
					if (page != null)
					{
						// The page keeps the folder that was right-clicked, as a path relative to
						// the category node.
						page.DisplayFolder = categoryNode.GetPathToNode(node);
						webUIService.AddChild(component);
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
			return selectedNodes.Count() == 1 && GetCategoryNode(selectedNodes.FirstOrDefault()) != null;
		}

		private WebPagesCategoryNode GetCategoryNode(IBaseNode node)
		{
			if (node == null)
			{
				return null;
			}

			if (node is WebPagesCategoryNode)
			{
				return node as WebPagesCategoryNode;
			}

			var folderNode = node as ExplorerFolderNode;
			if (folderNode == null)
			{
				return null;
			}
			else
			{
				// The search climbs through folder parents: a folder inside a folder inside the
				// category resolves after two recursive calls. Any other node type ends it with
				// null.
				return GetCategoryNode(folderNode.Parent);
			}
		}
	}
}
