/*
 * Adds a configure-database command to the IDE main menu when the extension starts. The IDE
 * reaches it through the explicit IInitialization.Initialize, which only forwards to
 * RunPrequisites. That method reports success unless registration throws.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System.Windows;
using ActionType = Cognex.Designer.IDE.MainMenu.ActionType;

namespace Cognex.Designer.Database.IDE.Internal.Init
{
  /// <summary>
  /// The database extension initialization logic.
  /// </summary>
  public class Initialization : IInitialization
  {
    /// <summary>
    /// Integrates design time edit/change prerequisites.
    /// </summary>
    /// <returns>(true) if initialization's successful, (false) otherwise.</returns>
    public bool RunPrequisites()
    {
      MainMenuManager.RegisterUserAction(
            "DATABASE"
            , "CONFIGURE_DATABASE"
            , 0.1
            , ActionType.Integrated
            , new DefaultAction((System.Action)delegate
            {
              // Opens the configuration without a specific query, unlike the explorer node's
              // default action, which passes its own query.
              Commands.QueryCommands.Configure();
            }
              , AssemblyResourceLoader.GetImage("Cognex.Designer.Database.IDE.dll", "Cognex.Designer.Database.IDE.Resources.Database.png", 16)
              , null)
            , false
            , (System.Windows.Input.KeyGesture)null);

      return true;
    }

    bool IInitialization.Initialize()
    {
      return this.RunPrequisites();
    }
  }
}
