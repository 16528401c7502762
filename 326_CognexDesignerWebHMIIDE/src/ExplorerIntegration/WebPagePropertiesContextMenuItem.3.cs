/*
 * Adds a Properties entry to the explorer context menu for web page nodes. The entry is shown when
 * every selected node is a web page node. It is enabled only in online mode with exactly one node
 * selected. Execute opens the property editor for each selected page.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
   [ExportContextMenuEntry(typeof(Resources), "_Properties", null, OrderSet = 1.0, CategorySet = "4Prop")]
   [Shared]
   internal class WebPagePropertiesContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
   {
      public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
      {
         return null;
      }

      public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
      {
         return null;
      }

      public bool IsVisible(IBaseNode[] selectedNodes)
      {
         // All() on an empty array returns true, so this check stops the entry from showing when
         // nothing is selected.
         if (selectedNodes.Count() == 0)
            return false;
         return selectedNodes.All(n => n is WebPageNode);
      }

      public override bool IsEnabled(IBaseNode[] selectedNodes)
      {
         return ModeProvider.Mode == DevEnvMode.Online && selectedNodes.Count() == 1;
      }

      public void Execute(IBaseNode[] selectedNodes)
      {
         // The cast depends on the visibility rule that every selected node is a WebPageNode.
         for (int i = 0; i < selectedNodes.Length; i++)
         {
            ((WebPageNode)selectedNodes[i]).EditProperties();
         }
      }
   }
}
