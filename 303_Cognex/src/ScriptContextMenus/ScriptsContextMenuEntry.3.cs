/*
 * Context-menu entry that appears only when exactly one explorer node with at least one script
 * point is selected. It expands into a submenu with one item per script point. Each item shows the
 * point's display name and carries a circle icon when the point already has a script definition.
 * Clicking an item opens the script editor for that point, while the parent entry does nothing
 * when executed.
 */
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.Internal.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ScriptContextMenus
{
    /// <summary>
    /// Opens the selected script for editing
    /// </summary>
    [ExportContextMenuEntry(HeaderSet = "_Scripts", OrderSet = 1, CategorySet = "5Scripts")]
    internal class ScriptsContextMenuEntry : IBaseNodeContextMenuEntry
    {
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] a)
        {
            // Only the first node is read, since IsVisible limits the entry to a single node that
            // implements INodeWithScripts.
            var scriptableObject = ((INodeWithScripts)a.First()).ScriptableObject;
            var list = new List<IBaseNodeContextMenuEntry>();

            // Returns an empty list rather than null when there is nothing to list.
            if (scriptableObject == null || scriptableObject.ScriptPoints == null)
            {
                return list;
            }

            foreach (var point in scriptableObject.ScriptPoints)
            {
                var hasDefinition = scriptableObject.GetDefinition(point.Id) != null;

                var badge = new SimpleContextMenuEntryMetadata(point.DisplayName);

                if (hasDefinition)
                {
                    var uri = AssemblyResourceLoader.GetResourceUri("ScriptWindows", "Resources/ScriptsCircle.png");
                    badge.Icon = uri.ToString();
                }

                // Copied into a local so each lambda keeps its own point, which is read later when
                // the menu item is clicked.
                var currentScriptP = point;

                // The click action ignores the node it receives and edits the captured scriptable
                // object at the captured point's id.
                var entry = new DynamicBaseNodeContextMenuEntry(
                    node => Actions.Scripts.Edit(scriptableObject, currentScriptP.Id, -1, -1, -1),
                    badge);

                list.Add(entry);
            }

            return list;

        }


        public IContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] a)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] a)
        {
            // Hide this context menu entry if we're dealing with more than one node
            if (a.Count() != 1)
            {
                return false;
            }

            // With exactly one node, All tests just that node: it must implement INodeWithScripts,
            // have a scriptable object, and expose a non-empty ScriptPoints sequence.
            return a.All(x => x is INodeWithScripts
                && ((INodeWithScripts)x).ScriptableObject != null
                && ((INodeWithScripts)x).ScriptableObject.ScriptPoints != null
                && ((INodeWithScripts)x).ScriptableObject.ScriptPoints.Count() > 0);
        }

        public bool IsEnabled(IBaseNode[] a)
        {
            return true;
        }

        /// <summary>
        /// Left empty because each sub-item built in GetSubItems carries its own action.
        /// </summary>
        public void Execute(IBaseNode[] a)
        { }
    }
}
