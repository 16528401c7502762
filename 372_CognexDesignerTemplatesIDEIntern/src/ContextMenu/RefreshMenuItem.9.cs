/*
 * Context-menu entry that appears when the selection contains at least one TemplateFolderViewModel
 * and, when run, refreshes each of those folders.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    [Shared]
    [ExportContextMenuEntryAttribute(typeof(Resources), "_Refresh", null, IconSet = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png",
        CategorySet = "3Refresh",
        OrderSet = 1)]
    internal class RefreshMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            return selectedNodes.OfType<TemplateFolderViewModel>().Any();
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // In a mixed selection, nodes that are not template folders are skipped rather than
            // rejected.
            foreach (var node in selectedNodes.OfType<TemplateFolderViewModel>())
            {
                node.Refresh();
            }
        }
    }
}
