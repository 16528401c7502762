using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer;
using System.Composition;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Themes;

namespace ScriptContextMenus
{
    [ExportContextMenuEntry(HeaderSet = "_Scripts", OrderSet = 1, CategorySet = "5Scripts")]
    [Shared]
    internal class ScriptContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// Creates a list of context menu entries, one for each script point of the node.
        /// Each entry opens the script of its script point for editing.
        /// 
        /// </summary>
        /// <param name="nodes">The selected nodes.</param>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            //we are using First() here because multiselect context menu is not supported
            IScriptableObject scriptableObject = ((INodeWithScripts)nodes.First()).ScriptableObject;
            var subItems = new List<IBaseNodeContextMenuEntry>();

            // A node with no scriptable object or no script points gets an empty submenu rather
            // than an exception.
            if (scriptableObject == null || scriptableObject.ScriptPoints == null)
            {
                return subItems;
            }

            foreach (var scriptP in scriptableObject.ScriptPoints)
            {
                // A point counts as scripted when it has a definition; those entries get the
                // verify icon.
                var entryHasScript = scriptableObject.GetDefinition(scriptP.Id) != null;

                var edit_Own_Script_Metadata = new SimpleContextMenuEntryMetadata(scriptP.DisplayName);

                if (entryHasScript)
                {
                    edit_Own_Script_Metadata.Icon = new Uri(Images.Verify).ToString();
                }

                // Copy the loop variable so each lambda keeps its own script point.
                var currentScriptP1 = scriptP;
                DynamicBaseNodeContextMenuEntry edit_script_MenuItem = null;

                // The lambda ignores its node argument and always edits the object captured above.
                edit_script_MenuItem = new DynamicBaseNodeContextMenuEntry(node => Scripts.Edit(scriptableObject, currentScriptP1.Id, -1, -1, -1), edit_Own_Script_Metadata, ModeProvider);
                subItems.Add(edit_script_MenuItem);
            }

            return subItems;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            // Returning null leaves the entry with its exported attribute metadata.
            return null;
        }

        /// <summary>
        /// Checks if the context menu should be visible for the all nodes.
        /// </summary>
        /// <param name="nodes">The selected nodes.</param>
        public bool IsVisible(IBaseNode[] nodes)
        {
            // Only a single selection shows the entry, which is what lets GetSubItems read just
            // the first node and cast it without a type check.
            if (nodes.Count() != 1)
            {
                return false;
            }

            // Hidden when the node has no scripts or an empty script point list, so no empty
            // submenu is shown.
            return nodes.All(n =>
                (n as INodeWithScripts)?.ScriptableObject?.ScriptPoints != null
                && ((n as INodeWithScripts)?.ScriptableObject?.ScriptPoints.Count() > 0));
        }

        public void Execute(IBaseNode[] nodes)
        {
        }
    }
}
