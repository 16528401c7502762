/*
 * Adds a checkable context menu entry to the explorer that switches built-in authentication for
 * web pages on or off. It appears only when every selected node is the web pages category, and it
 * is enabled only for a single node. Executing it toggles the RequiresAuthentication flag of the
 * registered WebUIService component. IsChecked reads that same flag, so the check mark follows the
 * current setting.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    /// <summary>
    /// Shared makes the composition container reuse one instance for all menus.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._EnableBuiltinAuthentication), null, OrderSet = 2, CategorySet = "2New")]
    [Shared]
    public class EnableAuthenticationWebPageContexMenuItem : BaseNodeContextMenuEntry, IBaseNodeCheckableContextMenuEntry
    {
        [ImportingConstructor]
        public EnableAuthenticationWebPageContexMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // A null result means this entry has no sub menu.
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // An empty selection hides the entry, because All would return true for no nodes.
            if (selectedNodes.Count() == 0)
                return false;

            return selectedNodes.All(n => n is WebPagesCategoryNode);
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // Both the base checks and a selection of exactly one node are required.
            return base.IsEnabled(selectedNodes) && selectedNodes.Count() == 1;
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // The hard cast throws if the component registered under this name is not a
            // WebUIService.
            var webUiService = (WebUIService)Host.Register.GetComponent(ValueConstants.Strings.WebUIService);

            webUiService.RequiresAuthentication = !webUiService.RequiresAuthentication;
        }

        public bool IsChecked(IBaseNode[] selecNodes)
        {
            return ((WebUIService)Host.Register.GetComponent(ValueConstants.Strings.WebUIService)).RequiresAuthentication;
        }
    }
}
