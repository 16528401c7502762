/*
 * Provides a context-menu command that asks the selected node to configure itself. It is visible
 * only when exactly one node is selected and that node implements INodeWithConfigure, it is
 * enabled through the inherited mode check, and Execute calls Configure on the node.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Properties;
using System.Collections;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
   using Resources = Cognex.Designer.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
   [Shared]
   [ExportContextMenuEntry(typeof(Resources), "_Configure", CategorySet = "0Custom", OrderSet = 2.0)]
   internal class ConfigureMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
   {
      [ImportingConstructor]
      public ConfigureMenuItem(IDevEnvModeProvider modeProvider)
         : base(modeProvider)
      {
      }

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
         // Zero selected nodes or more than one both hide the entry, which leaves All to test only
         // a single node.
         if (selectedNodes.Count() != 1)
         {
            return false;
         }

         return selectedNodes.All(n => n is INodeWithConfigure);
      }

      public void Execute(IBaseNode[] selectedNodes)
      {
         // The cast depends on IsVisible having filtered to INodeWithConfigure. A node of another
         // type would throw InvalidCastException.
         foreach (var node in selectedNodes)
         {
            ((INodeWithConfigure)node).Configure();
         }
      }
   }
}
