/*
 * Adds a "_Scripts" submenu to an explorer node's context menu, listing the script points of the
 * selected node's scriptable subject. IsVisible decides whether it appears; GetSubItems builds one
 * entry per script point whose action opens that point through Scripts.Edit.
 */
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry;
using System;
using System.Linq;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal.Actions;
using System.Composition;

namespace ScriptContextMenus
{
    [ExportContextMenuEntry(typeof(Cognex.Designer.Scripting.IDE.Properties.Resources), "_Scripts", null,
      CategorySet = "5Scripts",
      OrderSet = 1)]
    [Shared]
    internal class ScriptContextMenu : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public ScriptContextMenu(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        #region IBaseNodeContextMenuEntry members

        public System.Collections.Generic.IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // Only the first node is used; First throws InvalidOperationException on an empty
            // array, so this relies on IsVisible's single-node check.
            var targetScriptableObject = selectedNodes.First().Subject as IScriptableObject;
            var subItems = new System.Collections.Generic.List<IBaseNodeContextMenuEntry>();

            if (targetScriptableObject == null || targetScriptableObject.ScriptPoints == null)
                return subItems;

            foreach (var scriptPoint in targetScriptableObject.ScriptPoints)
            {
                // The lambda captures this copy so each entry edits its own script point.
                var scriptPointLocal = scriptPoint;
                var exists = targetScriptableObject.GetDefinition(scriptPoint.Id) != null;

                var itemMetadata = new SimpleContextMenuEntryMetadata(scriptPoint.DisplayName);
                // Only script points that already have a definition get the icon.
                if (exists)
                {
                    itemMetadata.Icon = new Uri("pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Resources/Images__/ico_scriptoffline.png").ToString();
                }
                var subItem = new DynamicBaseNodeContextMenuEntry((node) => Scripts.Edit(targetScriptableObject, scriptPointLocal.Id, -1, -1, -1),
                    itemMetadata, ModeProvider);
                subItems.Add(subItem);
            }

            return subItems;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Visible only for one selected node that is not an INodeWithScripts and whose subject
            // is an IScriptableObject with at least one script point; null ScriptPoints hides it.
            if (selectedNodes.Count() != 1)
                return false;
            if (selectedNodes.Any(n => n is INodeWithScripts))
                return false;

            return selectedNodes.All(n => n.Subject is IScriptableObject scriptableObject
                && scriptableObject.ScriptPoints != null
                && scriptableObject.ScriptPoints.Any());
        }

        /// <summary>
        /// Left empty; the sub-items' actions do the work.
        /// </summary>
        public void Execute(IBaseNode[] selectedNodes)
        {
        }

        #endregion
    }
}
