/*
 * Context-menu entry that opens Windows Explorer for exactly one selected template or template
 * folder. A folder is opened at its directory path, while a template is shown selected inside its
 * containing folder through Explorer's /select switch. Execute relies on IsVisible having limited
 * the selection to a single node of one of these two types.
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

    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ShowInExplorer), OrderSet = 1, CategorySet = "6Other")]
    [Shared]
    internal class ShowInExplorerMenuItem : BaseMenuItem
    {
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Null, empty and multi-node selections all hide the entry.
            if (selectedNodes == null || selectedNodes.Length != 1)
            {
                return false;
            }

            return selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel);
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            string templateOpenFileLocation = string.Empty;
            // The "as" cast tells a folder apart from a template; any other node goes to the
            // template branch.
            var templateFolder = selectedNodes.First() as TemplateFolderViewModel;
            if (templateFolder != null)
            {
                if (templateFolder.DirInfo != null)
                {
                    // When the folder has no directory info, the path passed to Explorer stays
                    // empty.
                    templateOpenFileLocation = templateFolder.DirInfo.FullName;
                }

                System.Diagnostics.Process.Start("explorer.exe", templateOpenFileLocation);
                // Returning here keeps the folder case away from the /select call below.
                return;
            }
            else
            {
                // The direct cast throws for a node of neither type, which IsVisible rules out.
                templateOpenFileLocation = ((TemplateViewModel)selectedNodes.First()).GetFullName();
            }

            // Quoting keeps paths with spaces intact, so C:\T\a b.tpl becomes the argument
            // /select,"C:\T\a b.tpl".
            System.Diagnostics.Process.Start("explorer.exe", string.Format("/select,\"{0}\"", templateOpenFileLocation));
        }
    }
}
