/*
 * Pastes a web page from the clipboard into the web pages category of the explorer tree, or into a
 * folder beneath it. The category node is found by walking up from the selected node through
 * folder nodes, and that same lookup decides whether the entry is shown. Execute stops quietly at
 * each missing piece: no category, no clipboard text, no deserialized content, or no web UI
 * service. It then renames the content to avoid clashes, builds the component and adds it only if
 * it is a web page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.Serialization.Json;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
   [ExportContextMenuEntry(typeof(Resources), nameof(Resources.Paste), null, OrderSet = 1.0, CategorySet = "5Edit")]
   [Shared]
   internal class PasteWebPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
   {
      public void Execute(IBaseNode[] selectedNodes)
      {
         // An empty selection gives null here, and the lookup below then returns null, so Execute
         // ends without doing anything.
         IBaseNode selectedNode = selectedNodes.FirstOrDefault();
         WebPagesCategoryNode webPagesCategoryNode = GetWebPageCategoryNode(selectedNode);

         if (webPagesCategoryNode == null)
            return;

         // Only text stored under the project item format is used; any other clipboard content
         // gives null and the method returns.
         var data = Clipboard.GetData(WebHMIIDEGlobals.ProjectItemDataFormat) as string;

         if (data == null)
            return;

         ProjectContent projectContent = JsonSerialization.Deserialize<ProjectContent>(data);

         if (projectContent == null)
            return;

         var webUIService = webPagesCategoryNode.Subject as WebUIService;

         if (webUIService == null)
            return;

         // The existing child names are passed in so the pasted item gets a name distinct from
         // those already in the service.
         projectContent.ContentPath = ObjectRegister.GenerateUniqueName(projectContent.ContentPath, webUIService.ChildComponents.Select(p => p.Name).ToList(), true);

         IProjectComponent projectComponent = (IProjectComponent)Cognex.Designer.Core.Project.ProjectContentFactories.CreateInstance(projectContent);

         WebPage webPage = projectComponent as WebPage;
         if (webPage != null)
         {
            // The display folder is the path from the category down to the selected node, so
            // pasting onto a subfolder places the page in that folder.
            webPage.DisplayFolder = webPagesCategoryNode.GetPathToNode(selectedNode);
            webUIService.AddChild(projectComponent);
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
         // The entry is shown only when exactly one node is selected and it is the category itself
         // or sits under the category through folder nodes.
         return (selectedNodes.Count()== 1 && GetWebPageCategoryNode(selectedNodes.FirstOrDefault()) != null);
      }

      private WebPagesCategoryNode GetWebPageCategoryNode(IBaseNode node)
      {
         // Folder nodes recurse to their parent until the category is reached; any other node
         // type, or null, ends the walk with null.
         if (node  is WebPagesCategoryNode)
            return node as WebPagesCategoryNode;

         ExplorerFolderNode folderNode = node as ExplorerFolderNode;

         if (folderNode != null)
            return GetWebPageCategoryNode(folderNode.Parent);

         return null;
      }
   }
}
