/*
 * Registers a checkable context-menu entry that toggles the web UI service's
 * RequiresAuthentication flag. Visibility depends on the selection, and enablement combines the
 * base rule with a single selected node. The check mark is read from the service in the host
 * register on each query, so it follows the stored flag rather than any state kept by this entry.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.WebHMI.Controls;
using Cognex.ServiceLocator;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using CWIDE = Cognex.Designer.IDE.Internal;
using Res = Cognex.Designer.WebHMI.IDE.Properties.Resources;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    [Shared]
    [ExportContextMenuEntry(typeof(Res), nameof(Res._EnableBuiltinAuthentication), OrderSet = 2, CategorySet = "2New")]
    public class EnableAuthenticationWebPageContexMenuItem : BaseNodeContextMenuEntry, IBaseNodeCheckableContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public EnableAuthenticationWebPageContexMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <inheritdoc />
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes) => null;

        /// <inheritdoc />
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes) => null;

        /// <inheritdoc />
        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // An empty selection hides the entry, because All returns true for zero nodes and
            // would otherwise show it.
            if (0 == selectedNodes.Count()) return false;
            return selectedNodes.All(n => n is WebPagesCategoryNode);
        }

        /// <inheritdoc />
        public override bool IsEnabled(IBaseNode[] selectedNodes) => base.IsEnabled(selectedNodes) && 1 == selectedNodes.Count();

        /// <inheritdoc />
        public void Execute(IBaseNode[] selectedNodes)
        {
            var service = (WebUIService)Host.Register.GetComponent(RegisterPath.WebUiService);
            // The flag is flipped rather than set, so each run alternates its value; the selected
            // nodes are not used.
            service.RequiresAuthentication = !service.RequiresAuthentication;
        }

        /// <inheritdoc />
        public bool IsChecked(IBaseNode[] selecNodes)
        {
            return ((WebUIService)Host.Register.GetComponent(RegisterPath.WebUiService)).RequiresAuthentication;
        }
    }
}
