/*
 * Adds a Refresh entry to the context menu that appears when the selection holds at least one
 * template folder. Running it refreshes each selected folder in order, and any template nodes in a
 * mixed selection are ignored.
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
    [ExportContextMenuEntry(typeof(Resources), "_Refresh", null, OrderSet = 1, CategorySet = "3Refresh", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png")]
    internal class RefreshMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // OfType throws on a null array, so this needs a non-null selection.
            return selectedNodes.OfType<TemplateFolderViewModel>().Any();
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            foreach (var node in selectedNodes.OfType<TemplateFolderViewModel>())
            {
                node.Refresh();
            }
        }
    }
}
