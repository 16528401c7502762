/*
 * Context-menu entry that appears whenever at least one template folder is among the selected
 * explorer nodes. When run, it refreshes each selected folder and ignores nodes of other types.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using System.Composition;
    using System.Linq;

    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Templates.IDE.Properties;
    using Cognex.Designer.Templates.IDE.Internal.ViewModel;

    /// <summary>
    /// Exported as a context-menu entry whose label comes from resources; [Shared] makes the
    /// composition container reuse one instance for every selection.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Refresh), OrderSet = 1, CategorySet = "3Refresh", IconSet = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png")]
    [Shared]
    internal class RefreshMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Mixed selections still show the entry, and an empty array yields false.
            return selectedNodes.OfType<TemplateFolderViewModel>().Any();
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Only folder nodes are refreshed, in selection order.
            foreach (var templateFolder in selectedNodes.OfType<TemplateFolderViewModel>())
            {
                templateFolder.Refresh();
            }
        }
    }
}
