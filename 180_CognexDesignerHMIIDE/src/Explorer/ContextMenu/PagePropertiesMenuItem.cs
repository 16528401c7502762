/*
 * Adds a "_Properties" context-menu entry for explorer page nodes. Running it calls EditProperties
 * on every selected node. The entry is visible only when at least one node is selected and all of
 * them are PageNode, and it is enabled only in design mode with exactly one node selected.
 */
namespace Cognex.Designer.HMI.IDE.Explorer.ContextMenu
{
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.HMI.IDE.Properties;

    [ExportContextMenuEntry(typeof(Resources), "_Properties", null, CategorySet = "4Prop", OrderSet = 1)]
    public class PagePropertiesMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public PagePropertiesMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider) { }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // The cast throws for any node that is not a PageNode, which is the condition
            // IsVisible checks.
            foreach (var node in selectedNodes)
            {
                ((PageNode)node).EditProperties();
            }
        }

        /// <summary>
        /// Returns no internal metadata and, below, no sub-items, so the entry is a single leaf
        /// item.
        /// </summary>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes) => null;

        public System.Collections.Generic.IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes) => null;

        public override bool IsEnabled(IBaseNode[] selectedNodes) => this.ModeProvider.Mode == DevEnvMode.Design && selectedNodes.Count() == 1;

        public bool IsVisible(IBaseNode[] selectedNodes) => selectedNodes.Any() && selectedNodes.All(n => n is PageNode);
    }
}
