/*
 * Adds a context-menu entry to the explorer that reloads template folders, exported through
 * composition as a shared part. The entry appears when at least one selected node is a template
 * folder. Running it refreshes each selected folder in selection order.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Resources = Cognex.Designer.Templates.IDE.Properties.Resources;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), "_Refresh", null, OrderSet = 1.0, CategorySet = "3Refresh", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png")]
    [Shared]
    internal class RefreshMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // A mixed selection still shows the entry if any folder is in it, and an empty
            // selection hides it.
            return selectedNodes.OfType<TemplateFolderViewModel>().Any();
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // OfType skips the non-folder nodes of a mixed selection.
            foreach (var node in selectedNodes.OfType<TemplateFolderViewModel>())
            {
                node.Refresh();
            }
        }
    }
}
