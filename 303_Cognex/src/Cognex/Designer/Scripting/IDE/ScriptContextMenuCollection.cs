/*
 * Adds a "Scripts" context menu entry to the explorer, which the composition container exports as
 * a single shared instance. It is visible only when exactly one node that carries scripts is
 * selected. For that node, GetSubItems builds one sub item per script point of the node's subject.
 * Choosing a sub item opens the script editor for that point, and points that already have a
 * script definition get an icon.
 */
namespace Cognex.Designer.Scripting.IDE {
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
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
    using Cognex.Designer.Scripting.Internal;

    /// <summary>
    /// Context menu for scripts.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Cognex.Designer.Scripting.IDE.Properties.Resources), nameof(Cognex.Designer.Scripting.IDE.Properties.Resources._Scripts), null, OrderSet = 1, CategorySet = "5Scripts")]
    internal class ScriptContextMenuCollection : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry {
        /// <summary>
        /// The composition container supplies the mode provider; the base class keeps it, and each
        /// sub item is given the same provider.
        /// </summary>
        [ImportingConstructor]
        public ScriptContextMenuCollection(IDevEnvModeProvider modeProvider)
          : base(modeProvider) { }

        /// <summary>
        /// Gets the subitems.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns>A Array of sub context menu items.</returns>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes) {
            // Only the first node is read, which relies on IsVisible allowing exactly one
            // selection; First() throws if the array is empty.
            var scriptHolder = selectedNodes.First().Subject as IScriptableObject;

            List<IBaseNodeContextMenuEntry> subitems = new List<IBaseNodeContextMenuEntry>();

            // A subject that is not scriptable, or has no script points, yields an empty list
            // rather than null.
            if (scriptHolder == null || scriptHolder.ScriptPoints == null) {
                return subitems;
            }

            foreach (Cognex.Designer.Scripting.ScriptablePoint scriptablePoint in scriptHolder.ScriptPoints) {
                // A point counts as scripted when GetDefinition returns a definition for its Id.
                bool isScriptRegistered = scriptHolder.GetDefinition(scriptablePoint.Id) != null;

                var menu = new ContextMenuEntryMetadata {
                    Header = scriptablePoint.DisplayName
                };

                // show the icon if point here has a script...
                if (isScriptRegistered) {
                    menu.Icon = new System.Uri("Cognex.Designer.Scripting.IDE;component/Images/16x16/Script_option.png", System.UriKind.Relative).ToString();
                }

                // The lambda captures scriptHolder and the foreach variable, which C# creates
                // fresh for each pass, so each item edits its own point; the node argument is
                // ignored.
                DynamicBaseNodeContextMenuEntry m = new DynamicBaseNodeContextMenuEntry(
                  (node) => {
                      // edit script
                      Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(scriptHolder, scriptablePoint.Id);
                  },
                  menu,
                  this.ModeProvider);

                subitems.Add(m);
            }

            return subitems;
        }

        /// <summary>
        /// Gets the internal meta data.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns>Always null.</returns>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes) {
            return null;
        }

        /// <summary>
        /// Whether the menu is visible.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns>Whether the menu has to be visible.</returns>
        public bool IsVisible(IBaseNode[] selectedNodes) {
            // With two nodes selected, the count is 2 and the menu is hidden.
            if (selectedNodes.Count() != 1) {
                return false;
            }

            // The node itself must implement INodeWithScripts, separately from the check on its
            // subject below.
            if (!selectedNodes.Any(n => n is INodeWithScripts)) {
                return false;
            }

            // The subject must be scriptable and have at least one script point, so a visible menu
            // never opens onto an empty list.
            return selectedNodes.All(n => (n.Subject is IScriptableObject) && ((IScriptableObject)n.Subject).ScriptPoints != null && ((IScriptableObject)n.Subject).ScriptPoints.Any());
        }

        /// <summary>
        /// The entry has no action of its own; all work happens in its sub items.
        /// </summary>
        public void Execute(IBaseNode[] selectedNodes) {

        }
    }
}
