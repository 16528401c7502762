/*
 * Adds a context-menu entry, exported as a shared part, that opens the Windows file explorer on a
 * selected template or template folder. It appears only when exactly one node is selected and that
 * node is one of those two kinds, so Execute can rely on First(). A folder is opened as a
 * directory, while a template is opened with its file highlighted through explorer's /select
 * switch.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Process = System.Diagnostics.Process;
using Resources = Cognex.Designer.Templates.IDE.Properties.Resources;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), "_ShowInExplorer", null, OrderSet = 1.0, CategorySet = "6Other")]
    [Shared]
    internal class ShowInExplorerMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Hiding the entry for null or multi-node selections is what makes First() and the
            // cast in Execute valid.
            if (selectedNodes == null || selectedNodes.Length != 1)
            {
                return false;
            }

            return selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel);
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            string path = string.Empty;
            if (selectedNodes.First() is TemplateFolderViewModel folderViewModel)
            {
                // Without directory info, path stays empty and explorer is started with that empty
                // argument.
                if (folderViewModel.DirInfo != null)
                {
                    path = folderViewModel.DirInfo.FullName;
                }

                Process.Start("explorer", path);
            }
            else
            {
                path = ((TemplateViewModel)selectedNodes.First()).GetFullName();
                // The quotes keep a path that contains spaces together as one argument.
                Process.Start("explorer", string.Format("/select, \"{0}\"", path));
            }
        }
    }
}
