/*
 * Adds a context menu entry that opens Windows Explorer on the selected template or template
 * folder. IsVisible limits the entry to one selected node of either kind, and Execute relies on
 * that check when it takes the first node and branches on its type.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Templates.IDE.Internal.ViewModel;
    using System.Composition;
    using System.Diagnostics;
    using System.Linq;
    using template = Cognex.Designer.Templates.IDE.Properties.Resources;

    [ExportContextMenuEntry(typeof(template), nameof(template._ShowInExplorer), CategorySet = "6Other", OrderSet = 1)]
    [Shared]
    class ShowInExplorerMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes) {
            //Only show if exactly 1 node is selected
            if (selectedNodes == null || selectedNodes.Length != 1)
                return false;

            //Directory information or a template only -> can show in explorer
            return selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel);
        }

        public override void Execute(IBaseNode[] selectedNodes) {
            // Stays empty when the folder has no DirInfo, so explorer.exe is then started with an
            // empty argument.
            string asRelativeToFolder = string.Empty;
            TemplateFolderViewModel asTemplateFolder = selectedNodes.First() as TemplateFolderViewModel;
            if (asTemplateFolder != null) {
                if (asTemplateFolder.DirInfo != null)
                    asRelativeToFolder = asTemplateFolder.DirInfo.FullName;

                Process.Start("explorer.exe", asRelativeToFolder);
            }
            else {
                // The direct cast holds because IsVisible admits only templates and folders, and
                // the folder case was handled above.
                asRelativeToFolder = ((TemplateViewModel)selectedNodes.First()).GetFullName();

                // The /select switch opens the containing folder with the file highlighted, and
                // the quotes keep paths with spaces intact.
                Process.Start("explorer.exe", string.Format("/select,\"{0}\"", asRelativeToFolder));
            }
        }
    }
}
