/*
 * Builds a "Scripts" submenu for an explorer node that carries a scriptable object. The submenu
 * has one entry per script point, and each entry opens that point in the script editor. IsVisible
 * admits only a single selected node whose scriptable object has at least one script point.
 * GetSubItems then reads that node and marks points that already have a definition with a
 * green-light icon. Execute on the parent entry does nothing; the sub-entries do the work.
 */
namespace NodeWithScriptsMenu
{
    using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.IDE;
    using System.Composition;

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Scripts", null, OrderSet = 1, CategorySet = "5Scripts")]
    internal class ScriptsContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public ScriptsContextMenuEntry(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // First throws on an empty selection and the cast throws for a node without scripts,
            // so this relies on IsVisible having admitted exactly one INodeWithScripts node.
            var scriptable = ((INodeWithScripts)selectedNodes.First()).ScriptableObject;

            var subEntries = new List<IBaseNodeContextMenuEntry>();

            // An empty list is returned rather than null when there is nothing to list.
            if (scriptable == null || scriptable.ScriptPoints == null)
            {
                return subEntries;
            }

            foreach (var scriptPoint in scriptable.ScriptPoints)
            {
                // A point counts as defined when GetDefinition returns a definition for its id.
                bool scriptDefined = scriptable.GetDefinition(scriptPoint.Id) != null;

                var metaData = new SimpleContextMenuEntryMetadata(scriptPoint.DisplayName);
                if (scriptDefined)
                {
                    Uri icon = new Uri("Icons/GreenLight.png", UriKind.Relative);
                    metaData.Icon = icon.ToString();
                }

                // The lambda ignores the node it is given and captures scriptable and the current
                // scriptPoint, so each entry edits its own point.
                var menuItem = new DynamicBaseNodeContextMenuEntry(
                   node => Actions.Scripts.Edit(scriptable, scriptPoint.Id, -1, -1, -1),
                   metaData,
                   this.ModeProvider);
                subEntries.Add(menuItem);
            }

            return subEntries;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The null checks run in order, so each later property is read only after the earlier
            // ones are known to be non-null.
            if (selectedNodes.Count() == 1 &&
                selectedNodes.All(
                n => n is INodeWithScripts &&
                    ((INodeWithScripts)n).ScriptableObject != null &&
                    ((INodeWithScripts)n).ScriptableObject.ScriptPoints != null &&
                    ((INodeWithScripts)n).ScriptableObject.ScriptPoints.Count() > 0))

            {
                return true;
            }

            return false; 
        }

        public void Execute(IBaseNode[] selectedNodes)
        {

        }
    }
}
