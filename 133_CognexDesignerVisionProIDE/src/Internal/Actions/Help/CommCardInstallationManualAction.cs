using System;
using System.Composition;
using System.Diagnostics;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
  // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
  using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
  [Export(typeof (IMenuAction))]
  internal class CommCardInstallationManualAction : MenuActionBase
  {
    #region Private Fields
    /// <summary>
    /// Set once by the static constructor, so every instance opens the same path with environment
    /// variables already expanded.
    /// </summary>
    private static readonly string _pathToManual;
    #endregion Private Fields

    #region Public and Protected Methods
    /// <summary>
    /// Determines whether [the menu entry can be executed] [the specified obj].
    /// </summary>
    /// <param name="obj">The obj.</param>
    /// <returns><c>true</c> if this menu item can execute; otherwise, <c>false</c>.</returns>
    protected override bool CanExecute(object obj)
    {
      return true;
    }
    protected override void OnExecute(object obj)
    {
      OpenManual(_pathToManual);
    }
    #endregion Public and Protected Methods

    #region Private Methods
    private void OpenManual(string pathToManual)
    {
      try
      {
        // Hands the path to the shell, which opens it with whatever program is registered for that
        // file type.
        Process.Start(pathToManual);
      }
      catch (Exception)
      {
        // Any failure to start the viewer is shown to the user instead of being thrown out of the
        // menu command.
        MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, pathToManual), Resources.Error);
      }
    }
    static CommCardInstallationManualAction()
    {
      _pathToManual = Environment.ExpandEnvironmentVariables(Resources.CommCardInstallationManual);
    }
    #endregion Private Methods
  }
}
