/*
 * Provides a context-menu command that collapses the selected explorer nodes and all of their
 * descendants. It is shown only if each selected node is an ExplorerBaseNode with itself or some
 * descendant expanded, and it is enabled through the inherited mode check. Execute first collapses
 * the selected node and then walks its subtree.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Properties;
using System.Collections;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
   [Shared]
   [ExportContextMenuEntry(typeof(Resources), "Collapse", CategorySet = "89Standard", OrderSet = 1.0)]
   internal class CollapseMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
   {
      [ImportingConstructor]
      public CollapseMenuItem(IDevEnvModeProvider modeProvider)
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
         // With no nodes selected, All returns true and the entry is shown.
         return selectedNodes.All(a => (a is ExplorerBaseNode) && HasExpandedChildren(a));
      }

      public void Execute(IBaseNode[] selectedNodes)
      {
         foreach (var selectedNode in selectedNodes)
         {
            selectedNode.IsExpanded = false;
            CollapseAllChildren(selectedNode);
         }
      }

      /// <summary>
      /// Returns true if this node or any node below it is expanded, checked depth-first and
      /// returning on the first match. A collapsed node whose grandchild is expanded therefore
      /// yields true.
      /// </summary>
      private bool HasExpandedChildren(IBaseNode node)
      {
         if (node.IsExpanded)
         {
            return true;
         }

         //Check if children are expanded
         foreach (var child in node.Children)
         {
            if (HasExpandedChildren(child))
            {
               return true;
            }
         }
         return false;
      }

      private static void CollapseAllChildren(IBaseNode node)
      {
         foreach (var child in node.Children)
         {
            // Children are reset without checking their state, so nested expansions under
            // collapsed parents are cleared too.
            child.IsExpanded = false;
            CollapseAllChildren(child);
         }
      }
   }
}
