/*
 * Adds a "_Scripts" entry to the explorer context menu. The entry shows only when exactly one node
 * is selected and that node has a scriptable object with at least one script point. GetSubItems
 * then builds one child entry per script point, and each child opens the script editor for its
 * point. Points that already have a definition get the Verify icon. Execute is empty, so the work
 * happens only in the child entries.
 */
namespace ScriptContextMenus
{
    using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Composition;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
    using Cognex.Designer.IDE.Internal.Actions;
    using Cognex.Designer.Themes;

    [ExportContextMenuEntry(typeof(Resources), "_Scripts", CategorySet = "5Scripts", OrderSet = 1)]
    [Shared]
    internal class ScriptsContextMenuEntry : BaseNodeContextMenuEntry
    {
        [ImportingConstructor] public ScriptsContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // The first node is cast without a type check, so this assumes IsVisible already
            // confirmed a single INodeWithScripts selection.
            var scriptableObject = ((INodeWithScripts)nodes.First()).ScriptableObject;

            var res = new List<IBaseNodeContextMenuEntry>();

            if (scriptableObject == null || scriptableObject.ScriptPoints == null)
            {
                return res;
            }

            foreach (var p in scriptableObject.ScriptPoints)
            {
                // A point counts as scripted when GetDefinition returns a non-null definition for
                // its Id.
                var hasScript = scriptableObject.GetDefinition(p.Id) != null;
                var meta = new SimpleContextMenuEntryMetadata(p.DisplayName);
                if (hasScript)
                {
                    var markClassUri = new Uri(Images.Verify);
                    meta.Icon = markClassUri.ToString();
                }

                // Each lambda captures this per-iteration copy, so every child entry keeps its own
                // script point.
                var currentScriptP = p;
                // The node array handed to the action is ignored, and the -1 values go to
                // Scripts.Edit unchanged.
                var action = new Action<IBaseNode[]>(node => Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(scriptableObject, currentScriptP.Id, -1, -1, -1));

                res.Add(
                    new DynamicBaseNodeContextMenuEntry(
                        action,
                        meta,
                        this.ModeProvider
                    )
                );
            }

            return res;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            // An empty or multiple selection hides the entry, so the All below only ever checks
            // one node.
            if (nodes.Count() != 1)
            {
                return false;
            }

            return nodes.All(n =>
            {
                if (n is INodeWithScripts)
                {
                    if (((INodeWithScripts)n).ScriptableObject == null)
                    {
                        return false;
                    }

                    if (((INodeWithScripts)n).ScriptableObject.ScriptPoints == null)
                    {
                        return false;
                    }

                    // An empty script point list also hides the entry, so the menu never shows
                    // with no children.
                    return ((INodeWithScripts)n).ScriptableObject.ScriptPoints.Count() > 0;
                }

                return false;
            });
        }

        public void Execute(IBaseNode[] nodes)
        {
        }
    }
}
