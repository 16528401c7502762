/*
 * Adds a Show in Explorer entry for a single selected template or template folder. When run, it
 * starts the program named by Strings.Explorer. For a folder, it passes the folder's path; for a
 * template, it passes a /select argument with the file's full name.
 */
namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using System.Composition;
    using ViewModel;
    using System.Diagnostics;
    using System.Linq;
    using Cognex.Designer.UI.Resources.Localization;
    
    [ExportContextMenuEntry(HeaderSet = "_Show in Explorer", OrderSet = 1, CategorySet = "6Other")]
    [Shared]
    internal class ShowInExplorerMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The entry shows only when exactly one node is selected.
            if (selectedNodes == null || selectedNodes.Length != 1) return false;

            return selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel);
        }

        public override void Execute(IBaseNode[] selectedNodes) 
        {
            // If the folder has no DirInfo, the program starts with an empty argument.
            string fileName = string.Empty;

            var folderVM = selectedNodes.First() as TemplateFolderViewModel;
            if (folderVM != null)
            {
                if (folderVM.DirInfo != null)
                {
                    fileName = folderVM.DirInfo.FullName;
                }

                Process.Start(Cognex.Designer.UI.Resources.Localization.Strings.Explorer, fileName);
            }
            else
            {
                // Any node that is not a folder is cast to TemplateViewModel, and the cast throws
                // if it is neither.
                var itemVm = (TemplateViewModel) selectedNodes.First();
                fileName = itemVm.GetFullName();
                // The /select switch with the quoted path opens the parent folder with the file
                // highlighted. The quotes keep paths that contain spaces intact.
                Process.Start(Cognex.Designer.UI.Resources.Localization.Strings.Explorer, string.Format("/select,\"{0}\"", fileName));
            }
        }
    }
}
