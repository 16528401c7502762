/*
 * Opens Windows Explorer for the single selected template or template folder node. For a folder it
 * opens the folder's directory; for a template it opens the containing directory with that file
 * selected.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;
using System.Linq;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Composition;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    /// <summary>
    /// This class represents the context menu item "Show in Explorer" for the solution explorer
    /// </summary>
    [Shared
    , ExportContextMenuEntry(typeof (Resources), "_ShowInExplorer"
        , OrderSet = 1
        , CategorySet = "6Other"
        )
    ]
    internal class ShowInExplorerMenuItem : BaseMenuItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Null or any count other than one hides the item, so Execute can rely on First()
            // finding a node.
            if (selectedNodes == null || 1 != selectedNodes.Length)
            {
                return false;
            }

            return selectedNodes.All(n => n is TemplateViewModel || n is TemplateFolderViewModel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute(IBaseNode[] selectedNodes)
        {
            var startArguments = string.Empty;

            var folder = selectedNodes.First() as TemplateFolderViewModel;
            if (null != folder)
            {
                // A folder without DirInfo leaves the argument empty, so Explorer starts with no
                // path.
                if (null != folder.DirInfo)
                {
                    startArguments = folder.DirInfo.FullName;
                }
            }
            else
            {
                // A non-folder node is cast to TemplateViewModel, the only other type IsVisible
                // admits.
                startArguments = ((TemplateViewModel)selectedNodes.First()).GetFullName();

                // The /select switch highlights the file; the return skips the plain start below.
                Process.Start("explorer", string.Format("/select,\"{0}\"", startArguments));
                return;
            }

            Process.Start("explorer", startArguments);
        }
    }
}
