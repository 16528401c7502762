using System.Collections.Generic;

namespace Cognex.Designer.IDE.MainMenu
{
  /// <summary>
  /// Interface implemented by classes providing menu actions to be consumed by the main menu toolbar.
  /// </summary>
  public interface IMenuActionProvider
  {
    /// <summary>
    /// Method to return all menu actions.
    /// </summary>
    /// <returns>The menu actions.</returns>
    IEnumerable<IMenuAction> GetMenuActions();
  }
}
