/*
 * Adds a help menu action, exported through MEF as an IMenuAction, that opens the vision
 * controller hardware manual. The constructor stores the manual's path and sets the menu labels.
 * OnExecute passes that path to Process.Start and shows an error box if the launch throws.
 */
using System;
using System.Composition;
using System.Diagnostics;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

  [Export(typeof (IMenuAction))]
  internal class HardwareManualMenuAction : MenuActionBase
  {
    #region Fields
    private readonly string _pathToManual;
    #endregion Fields

    #region Constructors
    public HardwareManualMenuAction()
    {
      // Environment variables are expanded once, here, so a variable changed later in the session
      // does not affect the path that is opened.
      _pathToManual = Environment.ExpandEnvironmentVariables(Resources.VisionControllerHardwareManualPath);
      Path = Resources.VisionControllerHardwareManual;
      DisplayName = Resources.VisionControllerHardwareManual;
      Position = 1.1;
      ActionType = ActionType.Separator;
    }
    #endregion Constructors

    #region Public and Protected Methods
    /// <summary>
    /// Determines whether [the menu item can be executed] [the specified obj].
    /// </summary>
    /// <param name="obj">The obj.</param>
    /// <returns><c>true</c> if this menu item can execute; otherwise, <c>false</c>.</returns>
    protected override bool CanExecute(object obj)
    {
      return true;
    }
    protected override void OnExecute(object obj)
    {
      OpenHardwareManual(_pathToManual);
    }
    #endregion Public and Protected Methods

    #region Private Methods
    private void OpenHardwareManual(string pathToManual)
    {
      try
      {
        Process.Start(pathToManual);
      }
      catch (Exception)
      {
        // Catching every exception keeps a missing file or failed launch from escaping the menu
        // command; the message shows the expanded path.
        MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, pathToManual), Resources.Error);
      }
    }
    #endregion Private Methods
  }
}
