using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.IDE.Internal.MainWindow
{
  /// <summary>
  /// Interface for menu item view model.
  /// </summary>
  public interface IMenuItemViewModel
  {
    /// <summary>
    /// Gets or sets the action.
    /// </summary>
    /// <value>The action.</value>
    IMenuAction Action { get; set; }

    /// <summary>
    /// Gets the display name.
    /// </summary>
    /// <value>The display name.</value>
    string DisplayName { get; }

    /// <summary>
    /// Gets the execute command.
    /// </summary>
    /// <value>The execute command.</value>
    ICommand Execute { get; }

   

    /// <summary>
    /// Gets the image.
    /// </summary>
    /// <value>The image.</value>
    ImageSource Icon { get; }

    /// <summary>
    /// Gets the input gesture.
    /// </summary>
    /// <value>The input gesture.</value>
    KeyGesture InputGesture { get; }

    /// <summary>
    /// Gets the input gesture text.
    /// </summary>
    /// <value>The input gesture text.</value>
    string InputGestureText { get; }

    /// <summary>
    /// Gets the is checked value.
    /// </summary>
    /// <value>The is checked value.</value>
    bool IsChecked { get; }

    /// <summary>
    /// Gets or sets the menu items.
    /// </summary>
    /// <value>The menu items.</value>
    ObservableCollection<IMenuItemViewModel> MenuItems { get; set; }

    /// <summary>
    /// Gets the position.
    /// </summary>
    /// <value>The position.</value>
    double Position { get; }

    /// <summary>
    /// Gets or sets the short path.
    /// </summary>
    /// <value>The short path.</value>
    string ShortPath { get; set; }

    /// <summary>
    /// Gets the tool tip.
    /// </summary>
    /// <value>The tool tip.</value>
    string ToolTip { get; }

    /// <summary>
    /// Gets the visibility.
    /// </summary>
    /// <value>The visibility.</value>
    System.Windows.Visibility Visibility { get; }
  }
}
