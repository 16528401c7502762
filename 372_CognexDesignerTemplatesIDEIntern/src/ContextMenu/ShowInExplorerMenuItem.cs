/*
 * Supplies an entry that opens the Windows shell explorer for exactly one selected template or
 * template folder. Execute picks the launch arguments by node kind. A folder opens its directory,
 * and a folder without DirInfo starts explorer with no arguments. For a template, its full name is
 * formatted into the SR.Explorer_ExplorerSelectArguments string.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    using Resources = Cognex.Designer.Templates.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ShowInExplorer), null, OrderSet = 1, CategorySet = "6Other")]
    [Shared]
    class ShowInExplorerMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public ShowInExplorerMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes == null || selectedNodes.Length != 1)
            {
                return false;
            }

            return selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel);
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            string path;

            // Case order matters: the guarded folder case must come before the bare folder
            // discard, or folders with a directory would never reach it.
            switch (selectedNodes.First())
            {
                case TemplateViewModel templateViewModel:
                    path = templateViewModel.GetFullName();
                    break;
                case TemplateFolderViewModel templateFolderViewModel when templateFolderViewModel.DirInfo != null:
                    Process.Start("explorer.exe", templateFolderViewModel.DirInfo.FullName);
                    return;
                case TemplateFolderViewModel _:
                    Process.Start("explorer.exe", string.Empty);
                    return;
                default:
                    return;
            }

            // Only the template case breaks out of the switch to reach this call; every other case
            // has already returned.
            Process.Start("explorer.exe", string.Format(SR.Explorer_ExplorerSelectArguments, path));
        }
    }
}
