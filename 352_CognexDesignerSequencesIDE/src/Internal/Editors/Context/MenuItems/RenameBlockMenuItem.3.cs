/*
 * Adds a context-menu entry that renames one selected block by opening a rename popup anchored on
 * the block's element in the current editor and bound to the block's model. The entry shows only
 * for blocks that are neither sub-task in/out blocks nor tasks, and is enabled only in edit mode.
 */
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Editor.Modes;
using System.Composition;
using System.Threading.Tasks;
using System.Windows;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Rename), null,
    IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png",
    OrderSet = 1,
    CategorySet = "2New")]
    [Shared]
    internal class RenameBlockMenuItem : SingleSelectionMenuItem
    {
        protected override void ExecuteDefault(IBaseNode node)
        {
            // This cast throws for any node that is not a block view model.
            var blockViewModel = (IBlockViewModel)node;
            var renamePopup = RenamePopup.CreateNew(
                (UIElement)BlockSelectionManager.CurrentEditor.GetElement(blockViewModel),
                (Core.IApplicationComponent)blockViewModel.Model,
                null
            );
            renamePopup.IsOpen = true;

        }
        protected override bool GetIsEnabled(IBaseNode node)
        {
            // The entry is disabled in every mode except edit.
            return ModeProvider.Mode == DevEnvMode.Edit;
        }

        protected override bool GetIsVisible(IBaseNode node)
        {
            // Visibility tests the node's subject, not the node that the execute step casts.
            return node.Subject is IBlock && !(node.Subject is SubTaskInOutBlock) &&
                   !(node.Subject is Sequences.Internal.Task);
        }
    }
}
