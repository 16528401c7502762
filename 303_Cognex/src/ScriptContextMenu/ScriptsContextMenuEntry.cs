/*
 * Adds an explorer context-menu entry that, for a single selected node whose subject is a
 * scriptable object with script points, lists one sub-entry per script point. IsVisible decides
 * whether the entry appears, and GetSubItems builds the sub-entries. Each sub-entry opens its
 * script point for editing. The parent entry's Execute does nothing, so all the work happens in
 * the sub-entries.
 */
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.IDE.Properties;

namespace ScriptContextMenu
{
    [Shared]
    [ExportContextMenuEntry(typeof (Resources), nameof(Resources._Scripts), null, OrderSet = 1.0,
        CategorySet = "5Scripts")]
    internal class ScriptsContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public ScriptsContextMenuEntry(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // Only the first selected node is read; IsVisible allows exactly one node, and First()
            // throws on an empty array.
            var scriptableObject = selectedNodes.First().Subject as IScriptableObject;
            var baseNodeContextMenuEntryList = new List<IBaseNodeContextMenuEntry>();
            // Returns an empty list, not null, when the subject is not scriptable or has no
            // script-point collection.
            if (scriptableObject == null || scriptableObject.ScriptPoints == null)
                return baseNodeContextMenuEntryList;
            foreach (var scriptPoint in scriptableObject.ScriptPoints)
            {
                var contextMenuEntryMetadata1 =
                    new SimpleContextMenuEntryMetadata(scriptPoint.DisplayName);
                // A script point that already has a definition gets the script-available icon, so
                // existing scripts stand out in the submenu.
                var flag = scriptableObject.GetDefinition(scriptPoint.Id) != null;
                if (flag)
                {
                    var uri = new Uri("pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Images/ScriptAvailable.ico");
                    contextMenuEntryMetadata1.Icon = uri.ToString();
                }

                // The lambda captures the object and the loop's script point; a foreach variable
                // is fresh on each pass, so each entry edits its own point.
                var baseNodeContextMenuEntry
                    = new DynamicBaseNodeContextMenuEntry(_ => Actions.Scripts.Edit(scriptableObject, scriptPoint.Id, -1, -1, -1), contextMenuEntryMetadata1, ModeProvider);
                baseNodeContextMenuEntryList.Add(baseNodeContextMenuEntry);
            }

            return baseNodeContextMenuEntryList;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes) => null;

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The entry is hidden unless exactly one node is selected, and hidden for nodes
            // implementing INodeWithScripts.
            if (selectedNodes.Count() != 1 || selectedNodes.Any(n => n is INodeWithScripts))
                return false;
            // With one node, All checks just that node: a non-scriptable subject, null
            // ScriptPoints or an empty collection all give false.
            return selectedNodes.All(n =>
            {
                var subject = n.Subject as IScriptableObject;
                if (subject is null || subject.ScriptPoints == null)
                    return false;

                return subject.ScriptPoints.Any();
            });
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
        }
    }
}
