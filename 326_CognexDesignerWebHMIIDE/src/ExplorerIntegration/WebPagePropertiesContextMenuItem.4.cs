/*
 * Adds a Properties entry to the Explorer context menu for web pages: it is shown when every
 * selected node is a WebPageNode, enabled only in Design mode with exactly one node selected, and
 * Execute has each selected node edit its page's properties.
 */
namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.WebHMI.IDE.Properties;
    using System.Linq;

    [Shared, ExportContextMenuEntry(typeof(Resources), nameof(Resources._Properties), Order = 1, Category = ExplorerCategory.Properties)]
    internal class WebPagePropertiesContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        #region IContextMenuEntry Members

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All would return true for an empty selection, so an empty selection is rejected
            // first.
            if (selectedNodes.Count() == 0) return false;
            return selectedNodes.All(n => n is WebPageNode);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            return ModeProvider.Mode == DevEnvMode.Design &&
                   selectedNodes.Count() == 1;
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // The cast relies on IsVisible having confirmed that every node is a WebPageNode, and
            // because IsEnabled requires a single node, the loop normally runs once.
            for (int i = 0; i < selectedNodes.Length; i++)
                ((WebPageNode)selectedNodes[i]).EditProperties();
        }
        #endregion
    }
}
