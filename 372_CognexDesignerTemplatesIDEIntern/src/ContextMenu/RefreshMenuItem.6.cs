/*
 * Adds a Refresh entry to the context menu for template folder nodes. When chosen, it calls
 * Refresh on each selected folder node.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using System.Composition;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using System.Linq;
    using ViewModel;
    
    [ExportContextMenuEntry(HeaderSet = "_Refresh", OrderSet = 1, CategorySet = "3Refresh", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png")]
    [Shared]
    internal class RefreshMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // One folder node is enough to show the entry, even if other kinds of node are also
            // selected.
            return selectedNodes.OfType<TemplateFolderViewModel>().Any();
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Nodes that are not folders are skipped, so a mixed selection refreshes only its
            // folders.
            foreach(var tfvm in selectedNodes.OfType<TemplateFolderViewModel>())
            {
                tfvm.Refresh();
            }
        }
    }
}
