using System;
using System.Windows.Input;

namespace Cognex.Designer.IDE.MainMenu
{
  /// <summary>
  /// Menu type flags.
  /// </summary>
  [Flags]
  public enum ActionType
  {
    /// <summary>
    /// Not a menu action.
    /// </summary>
    None = 0,

    /// <summary>
    /// Menu item.
    /// </summary>
    MenuItem = 1,

    /// <summary>
    /// Toolbar item
    /// </summary>
    Toolbar = 2,

    /// <summary>
    /// Keypress
    /// </summary>
    KeyPress = 4,

    /// <summary>
    /// Menu and toolbar item.
    /// </summary>
    MenuAndToolbar = 3,

    /// <summary>
    /// All flags.
    /// </summary>
    All = 7,

    /// <summary>
    /// A main-menu entry of the first rank (a top-level menu or its first items); shown as a menu item.
    /// </summary>
    Primary = MenuItem,

    /// <summary>
    /// A main-menu entry of the second rank (e.g. Save As); shown as a menu item.
    /// </summary>
    Secondary = MenuItem,

    /// <summary>
    /// A menu item set apart from the entries before it (part 133's help entries name it; its value is not in the
    /// sources).
    /// </summary>
    Separator = MenuItem | 8
  }

  /// <summary>
  /// Main menu extension interface.
  /// </summary>
  public interface IMenuAction : ISystemAction
  {
    /// <summary>
    /// Only set if ActionType includes keypress
    /// </summary>
    KeyGesture KeyGesture { get; }

    /// <summary>
    /// Toolbar view support for menu actions
    /// </summary>
    ActionType ActionType { get; }
  }
}
