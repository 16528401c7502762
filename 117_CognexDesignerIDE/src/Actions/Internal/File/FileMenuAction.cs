/*
 * Declares the top-level File menu entry, exported through System.Composition as an IMenuAction so
 * a composition container can supply it to code that imports menu actions; it has no command of
 * its own.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Actions.Internal.File
{
  [Export(typeof(IMenuAction))]
  internal class FileMenuAction : MenuActionBase
  {
    #region members

    private static FileMenuAction _this = null;

    #endregion

    #region constructor

    public FileMenuAction()
    {
      Path        = "/File/";
      ActionType  = ActionType.MenuItem;
      DisplayName = Resources._File;
      Position    = 0.1;
    }
    #endregion
    
    #region public methods

    /// <summary>
    /// Left empty, so selecting this entry runs nothing.
    /// </summary>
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
