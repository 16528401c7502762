/*
 * Provides the Rename context-menu command for blocks in the sequence editor. It is shown for
 * block subjects other than sub-task in/out blocks and tasks, and it is enabled only in Build
 * mode. Running it opens a rename popup anchored to the block's element in the current editor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
  [ExportContextMenuEntry(typeof (Properties.Resources), "_Rename", null, OrderSet = 1, CategorySet = "2New", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/63-Rename_6779.png")]
  [System.Composition.SharedAttribute]
  internal class RenameBlockMenuItem : SingleSelectionMenuItem
  {
    [System.Composition.ImportingConstructorAttribute]
    public RenameBlockMenuItem(IDevEnvModeProvider modeProvider)
      : base(modeProvider)
    {
    }

    protected override void ExecuteDefault(Cognex.Designer.IDE.Explorer.IBaseNode node)
    {
      // The popup is placed over the element that BlockSelectionManager.CurrentEditor holds for
      // this view model. It renames the view model's Model as an application component, and no
      // callback is supplied.
      IBlockViewModel viewModel = (IBlockViewModel) node;
      ((System.Windows.Controls.Primitives.Popup) RenamePopup.CreateNew(BlockSelectionManager.CurrentEditor.GetElement(viewModel), (IApplicationComponent) viewModel.Model, (System.Action<IApplicationComponent, string>) null)).IsOpen = true;
    }

    protected override bool GetIsEnabled(Cognex.Designer.IDE.Explorer.IBaseNode node)
    {
      // The node is not consulted here. Outside Build mode the entry can still be visible, but it
      // is disabled.
      return this.ModeProvider.Mode == DevEnvMode.Build;
    }

    protected override bool GetIsVisible(Cognex.Designer.IDE.Explorer.IBaseNode node)
    {
      // Subjects that are not blocks are rejected first. Among blocks, the switch then hides
      // sub-task in/out blocks and tasks, and every other block shows the entry.
      if (!(node.Subject is IBlock))
        return false;
      switch (node.Subject)
      {
        case SubTaskInOutBlock _:
          return false;
        case Task _:
          return false;
        default:
          return true;
      }
    }
  }
}
