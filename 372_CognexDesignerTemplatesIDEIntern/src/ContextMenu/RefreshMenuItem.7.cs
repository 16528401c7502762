/*
 * Adds a Refresh entry to the explorer context menu that reloads each selected template folder.
 * The host finds the shared instance through the export attribute, calls IsVisible with the
 * current selection to decide whether to show it, then calls Execute with that selection.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Templates.IDE.Internal.ViewModel;
    using System.Composition;
    using System.Linq;
    using template = Cognex.Designer.Templates.IDE.Properties.Resources;

    [ExportContextMenuEntry(typeof(template), nameof(template._Refresh), CategorySet = "3Refresh", OrderSet = 1, IconSet = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png")]
    [Shared]
    class RefreshMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Other node kinds in a mixed selection do not hide the entry.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes) {
            return selectedNodes.OfType<TemplateFolderViewModel>().Any(); //only show if a single or many folders are selected
        }

        public override void Execute(IBaseNode[] selectedNodes) {
            foreach (TemplateFolderViewModel folder in selectedNodes.OfType<TemplateFolderViewModel>()) {
                folder.Refresh();
            }
        }
    }
}
