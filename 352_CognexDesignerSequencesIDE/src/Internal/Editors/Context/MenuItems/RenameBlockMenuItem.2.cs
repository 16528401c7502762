/*
 * Adds a context menu entry that renames a block in the sequence editor. It looks up the block's
 * element in the current editor and opens a RenamePopup for the block's model there. The entry is
 * visible for blocks other than SubTaskInOutBlock and Task, and enabled only in Edit mode.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Tools;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_Rename", OrderSet = 1, CategorySet = "2New", 
      IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png")]
    [Shared]
    class RenameBlockMenuItem : SingleSelectionMenuItem
    {
        protected override void ExecuteDefault(IBaseNode node)
        {
            // The cast throws InvalidCastException if the selected node is not an IBlockViewModel.
            var blockViewModel = (IBlockViewModel)node;

            // GetElement maps the view model to its element in the active editor. That element and
            // the block's model are handed to the popup.
            var renamePopup = RenamePopup.CreateNew(BlockSelectionManager.CurrentEditor.GetElement(blockViewModel), blockViewModel.Model, null);
                
            renamePopup.IsOpen = true;
        }

        protected override bool GetIsEnabled(IBaseNode node)
        {
            // Outside Edit mode the entry is still shown but disabled.
            return this.ModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Edit;
        }

        protected override bool GetIsVisible(IBaseNode node)
        {
            return node.Subject is IBlock && !(node.Subject is SubTaskInOutBlock) && !(node.Subject is Task);
        }
    }
}
