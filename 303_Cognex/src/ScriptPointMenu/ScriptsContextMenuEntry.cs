/*
 * Adds a Scripts entry to the explorer context menu, with one sub-item per script point of the
 * selected node. IsVisible shows the entry only when exactly one node is selected and that node
 * exposes a scriptable object with at least one script point. GetSubItems then builds a dynamic
 * entry for each point, labelled with its display name and given an icon when the object has a
 * definition for that point. Choosing a sub-item opens the script editor on that point with no
 * target position; the parent entry's own Execute does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;

namespace ScriptPointMenu
{
    [ExportContextMenuEntry(CategorySet = "5Scripts", HeaderSet = "_Scripts", OrderSet = 1f)]
    internal class ScriptsContextMenuEntry : IBaseNodeContextMenuEntry
    {
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] a)
        {
            ScriptObjectHolder holder = new ScriptObjectHolder();
            // Only the first node is used, relying on IsVisible having required exactly one; the
            // cast throws InvalidCastException if that node does not implement INodeWithScripts.
            holder.scriptableObject = ((INodeWithScripts)a.First()).ScriptableObject;
            List<IBaseNodeContextMenuEntry> entries = new List<IBaseNodeContextMenuEntry>();
            if (holder.scriptableObject == null || holder.scriptableObject.ScriptPoints == null)
            {
                return entries;
            }

            // The holder is shared by all sub-items, but each point gets its own ScriptPointEditor
            // so that every delegate remembers its own point; one shared editor would make every
            // sub-item open the last point.
            foreach (Cognex.Designer.Scripting.ScriptablePoint sp in holder.scriptableObject.ScriptPoints)
            {
                ScriptPointEditor editor = new ScriptPointEditor();
                editor.scriptHolder = holder;
                // A non-null definition for the point's Id gives the entry an icon; points without
                // one show text only.
                bool hasDefinition = holder.scriptableObject.GetDefinition(sp.Id) != null;
                SimpleContextMenuEntryMetadata metadata = new SimpleContextMenuEntryMetadata(sp.DisplayName);
                if (hasDefinition)
                {
                    System.Uri iconUri = AssemblyResourceLoader.GetResourceUri((string)StringResources.Current.BS3rToU8pU(0), (string)StringResources.Current.BS3rToU8pU(34));
                    metadata.Icon = iconUri.ToString();
                }

                editor.currentScriptP = sp;
                System.Action<IBaseNode[]> editAction = new System.Action<IBaseNode[]>(editor.EditScript);
                DynamicBaseNodeContextMenuEntry entry = new DynamicBaseNodeContextMenuEntry(editAction, metadata);
                entries.Add(entry);
            }

            return entries;
        }

        public IContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] a)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] a)
        {
            // An empty selection or a multi-selection hides the menu.
            if (a.Count() != 1)
            {
                return false;
            }

            // With exactly one node, All amounts to calling HasScriptPoints on that node.
            return a.All(HasScriptPoints);
        }

        public bool IsEnabled(IBaseNode[] a)
        {
            return true;
        }

        /// <summary>
        /// The sub-items carry the actions, so the parent entry has nothing to run.
        /// </summary>
        public void Execute(IBaseNode[] a)
        {
        }

        public ScriptsContextMenuEntry()
        {
            StartupInitializer.Instance.dlhrQVNzieUtU();
        }

        private static bool HasScriptPoints(Cognex.Designer.IDE.Explorer.IBaseNode node)
        {
            if (!(node is INodeWithScripts))
            {
                return false;
            }

            // At least one point is required; an empty collection hides the menu rather than
            // showing it with no sub-items.
            return ((INodeWithScripts)node).ScriptableObject != null && ((INodeWithScripts)node).ScriptableObject.ScriptPoints != null && ((INodeWithScripts)node).ScriptableObject.ScriptPoints.Count() > 0;
        }

        private sealed class ScriptObjectHolder
        {
            public IScriptableObject scriptableObject;
            public ScriptObjectHolder()
            {
                StartupInitializer.Instance.dlhrQVNzieUtU();
            }
        }

        private sealed class ScriptPointEditor
        {
            public ScriptsContextMenuEntry.ScriptObjectHolder scriptHolder;
            public Cognex.Designer.Scripting.ScriptablePoint currentScriptP;
            public ScriptPointEditor()
            {
                StartupInitializer.Instance.dlhrQVNzieUtU();
            }

            public void EditScript(Cognex.Designer.IDE.Explorer.IBaseNode[] node)
            {
                // Passing -1 for line, column and length opens the script without a target
                // position, the same as ScriptNavigator does when no parameters are given.
                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(scriptHolder.scriptableObject, currentScriptP.Id, -1, -1, -1);
            }
        }
    }
}
