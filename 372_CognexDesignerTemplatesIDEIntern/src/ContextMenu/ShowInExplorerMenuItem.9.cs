/*
 * Adds a Show in Explorer entry, visible for exactly one template or template folder, that opens
 * Windows Explorer on that node. A folder is opened by its directory path, while a template's file
 * is opened with the /select switch so it is shown selected.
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
    [ExportContextMenuEntry(typeof(Resources), "_ShowInExplorer", null, OrderSet = 1, CategorySet = "6Other")]
    internal class ShowInExplorerMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Null, empty and multi-node selections hide the entry, so Execute can take First() as
            // the single node.
            if (selectedNodes == null || selectedNodes.Length != 1)
            {
                return false;
            }

            return selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel);
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            string path = string.Empty;
            var folder = selectedNodes.First() as TemplateFolderViewModel;
            if (folder != null)
            {
                // Without directory info, path stays empty and Explorer starts with an empty
                // argument.
                if (folder.DirInfo != null)
                {
                    path = folder.DirInfo.FullName;
                }

                System.Diagnostics.Process.Start(@"explorer.exe", path);
            }
            else
            {
                path = ((TemplateViewModel) selectedNodes.First()).GetFullName();
                // The full name is wrapped in quotes so that a path containing spaces stays one
                // argument after /select.
                System.Diagnostics.Process.Start(@"explorer.exe", string.Format("/select,\"{0}\"", path));
            }
        }
    }
}
