/*
 * Defines two explorer context menu entries for web pages. The startup page entry shows when every
 * selected node is a WebPageNode. It is enabled only in Program mode, when exactly one page is
 * selected and that node reports it can become the startup page. IsEnabled and Execute both
 * resolve the node through GetSelectedWebPageNode, which yields null for any selection other than
 * a single WebPageNode. The second class is a New Web Page entry that gives its base
 * WebPagesCategoryNode as the category type it works with.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.Internal;
using Cognex.Designer.WebHMI.IDE.Properties;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.SetAsStartUpPage), IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Startup16x16.png", CategorySet = "5SetAs", OrderSet = 1)]
    [Shared]
    internal class WebPageSetAsStartupPageContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public WebPageSetAsStartupPageContextMenuItem(IDevEnvModeProvider modeProvider) 
            : base(modeProvider)
        {
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null; // no submenu
        }
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // All returns true for an empty sequence, so an empty selection must be rejected here.
            if (!selectedNodes.Any())
            {
                return false;
            }

            return selectedNodes.All(n => n is WebPageNode);            
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            WebPageNode node = GetSelectedWebPageNode(selectedNodes);
            // This entry needs Program mode, whereas the properties entry needs Configuration
            // mode; the node has the final say through CanSetAsStartupPage.
            return ModeProvider.Mode == DevEnvMode.Program && node != null && node.CanSetAsStartupPage();
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            WebPageNode node = GetSelectedWebPageNode(selectedNodes);
            // The null-conditional call makes Execute do nothing when the selection is not exactly
            // one WebPageNode.
            node?.SetAsStartupPage();
        }

        private WebPageNode GetSelectedWebPageNode(IBaseNode[] selectedNodes)
        {
            // Zero nodes or two or more nodes give null, and so does a single node of another type
            // through the as-cast below.
            if (selectedNodes.Count() != 1)
            {
                return null;
            }

            return selectedNodes.First() as WebPageNode;
        }
    }

    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewWebPage), CategorySet = "1New", OrderSet = 1)]
    [Shared]
    public class CreateNewWebPageContextMenuItem : CategoryNodeNewMenuItem
    {
        [ImportingConstructor]
        public CreateNewWebPageContextMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        protected override System.Type GetCategoryTypeNode()
        {
            return typeof(WebPagesCategoryNode);
        }
    }
}
