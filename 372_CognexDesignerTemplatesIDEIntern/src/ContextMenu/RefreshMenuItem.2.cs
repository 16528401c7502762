using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Composition;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
    /// <summary>
    /// This class represents the context menu item "Refresh" for the solution explorer
    /// </summary>
    [Shared
    , ExportContextMenuEntry(typeof (Resources), "_Refresh"
        , OrderSet = 1
        , CategorySet = "3Refresh"
        , IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png"
        )
    ]
    internal class RefreshMenuItem : BaseMenuItem
    {
        /// <summary>Determines whether the specified node is visible.</summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns><c>true</c> if the menu item shall be visible, otherwise <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Shown when at least one folder is selected, even alongside other node kinds; a null
            // selection is not guarded here.
            return selectedNodes.OfType<TemplateFolderViewModel>().Any();
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Non-folder nodes in a mixed selection are skipped silently, and each folder
            // refreshes independently in selection order.
            foreach (var folder in selectedNodes.OfType<TemplateFolderViewModel>())
            {
                folder.Refresh();
            }
        }
    }
}
