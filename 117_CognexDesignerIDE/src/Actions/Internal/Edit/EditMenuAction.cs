/*
 * Declares the top-level Edit menu entry as a composable menu action that does nothing when run
 * and is always enabled; all of its settings are fixed in the constructor.
 */
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Actions.Internal.Edit
{
  using System.Composition;

  [Export(typeof(IMenuAction))]
  internal class EditMenuAction : MenuActionBase
  {
    #region members

    internal static EditMenuAction _this;

    #endregion

    #region constructor

    public EditMenuAction()
    {
      this.Path = "/Edit/";
      this.ActionType = ActionType.MenuItem;
      this.DisplayName = Resources._Edit;
      // Set to 0.2, a larger value than the File entry's 0.1.
      this.Position = 0.2;
    }

    #endregion

    #region public methods

    protected override void OnExecute(object obj)
    {
    }

    protected override bool CanExecute(object obj)
    {
      return true;
    }

    #endregion
  }
}
