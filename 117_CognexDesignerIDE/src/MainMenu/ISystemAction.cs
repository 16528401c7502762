using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.IDE.MainMenu
{
  /// <summary>
  /// Base interface for menu and toolbar actions.
  /// </summary>
  public interface ISystemAction
  {
    /// <summary>
    /// Action display name.
    /// </summary>
    string DisplayName { get; }

    /// <summary>
    /// Action tooltip.
    /// </summary>
    string ToolTip { get; }

    /// <summary>
    /// Returns the fulle path of the menuitem (f.x. File/Save As)
    /// </summary>
    string Path { get; }

    /// <summary>
    /// Toolbar menu action position.
    /// </summary>
    double Position { get; }

    /// <summary>
    /// Action visibility.
    /// </summary>
    bool IsVisible { get; }
    /// <summary>
    /// Action checked state. 
    /// NB!! this property is only relevant for Menu items.
    /// </summary>
    bool IsChecked { get; }

    /// <summary>
    /// Action icon.
    /// </summary>
    ImageSource Image { get; }

    /// <summary>
    /// Access to execute the action
    /// </summary>
    ICommand Execute { get; }
  }
}
