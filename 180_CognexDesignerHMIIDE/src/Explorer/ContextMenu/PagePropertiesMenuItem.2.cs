/*
 * Adds a properties entry to the Explorer context menu for page nodes. It is shown only when every
 * selected node is a PageNode. It is enabled only in Program mode with exactly one node selected.
 * Execute then opens the properties editor for each selected page.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.HMI.IDE.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources;
    /// <summary>
    /// A context menu item for opening page properties dialogs from the Explorer
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Properties), CategorySet = "4Prop", OrderSet = 1)]
    public class PagePropertiesMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="modeProvider">dev env mode provider</param>
        [ImportingConstructor]
        public PagePropertiesMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <inheritdoc />
        public void Execute(IBaseNode[] selectedNodes)
        {
            // The cast relies on IsVisible having admitted only PageNode selections.
            foreach (var node in selectedNodes)
            {
                ((PageNode)node).EditProperties();
            }
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            // Returns no extra metadata for this entry.
            return null;
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // Returns null, so the entry has no submenu.
            return null;
        }

        /// <inheritdoc />
        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // Enabled with only one node, even though Execute can handle several.
            return ModeProvider.Mode == DevEnvMode.Program && selectedNodes.Count() == 1;
        }

        /// <inheritdoc />
        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // An empty selection hides the entry, because Any fails before All is checked.
            return selectedNodes.Any() && selectedNodes.All(n => n is PageNode);
        }
    }
}
