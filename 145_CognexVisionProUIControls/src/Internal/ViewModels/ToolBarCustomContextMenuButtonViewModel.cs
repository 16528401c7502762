/*
 * Toolbar button carrying a ready-made WPF context menu, which is fixed at construction and
 * read-only afterwards.
 */
using System.Windows.Controls;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class ToolBarCustomContextMenuButtonViewModel : ToolBarButtonViewModel
    {
        public ToolBarCustomContextMenuButtonViewModel(ContextMenu contextMenu)
        {
            CustomContextMenu = contextMenu;
        }

        public ContextMenu CustomContextMenu { get; }
    }
}
