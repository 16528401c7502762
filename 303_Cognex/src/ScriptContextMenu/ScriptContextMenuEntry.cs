/*
 * Supplies an explorer context-menu entry that lists one sub-item per script point of the selected
 * node's scriptable object. IsVisible admits only a single selected node that carries scripts and
 * has at least one script point. GetSubItems then builds the items from the first node and gives
 * an icon to the points that already have a definition. Choosing a sub-item opens that script
 * point through Scripts.Edit, while Execute on the parent entry does nothing.
 */
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.IDE.Properties;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace ScriptContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Scripts), OrderSet = 1.0, CategorySet = "5Scripts")]
    [Shared]
    internal class ScriptContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public ScriptContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider)
            :
            base(modeProvider)
        {

        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // Relies on IsVisible having admitted exactly one node that implements
            // INodeWithScripts; the cast throws for any other node type.
            var scriptableObject = ((INodeWithScripts)nodes.First()).ScriptableObject;

            var entries = new List<IBaseNodeContextMenuEntry>();

            // A missing object or script-point list yields an empty sub-item list, not null.
            if (scriptableObject == null || scriptableObject.ScriptPoints == null)
            {
                return entries;
            }

            foreach (var currentScriptP in scriptableObject.ScriptPoints)
            {
                bool hasDefinition = scriptableObject.GetDefinition(currentScriptP.Id) != null;
                var metaData = new SimpleContextMenuEntryMetadata(currentScriptP.DisplayName);
                if (hasDefinition)
                {
                    metaData.Icon = (new Uri("pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Resources//Strips.ico", UriKind.Absolute)).ToString();
                }
                // The lambda captures currentScriptP, and a C# foreach gives each iteration its
                // own variable, so each item opens its own script point.
                var entry = new DynamicBaseNodeContextMenuEntry(node => Scripts.Edit(scriptableObject, currentScriptP.Id, -1, -1, -1), metaData, ModeProvider);
                entries.Add(entry);
            }

            return entries;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            // A multiple selection hides the entry because the sub-items come from a single
            // object.
            if (nodes.Count() != 1)
            {
                return false;
            }

            return nodes.All(n =>
            {
                if (!(n is INodeWithScripts))
                {
                    return false;
                }

                if (((INodeWithScripts)n).ScriptableObject == null)
                {
                    return false;
                }

                if (((INodeWithScripts)n).ScriptableObject.ScriptPoints == null)
                {
                    return false;
                }

                return ((INodeWithScripts)n).ScriptableObject.ScriptPoints.Count() > 0;
            });
        }

        public void Execute(IBaseNode[] nodes)
        {

        }
    }
}
