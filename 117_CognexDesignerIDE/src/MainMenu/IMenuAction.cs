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
    Separator = MenuItem | 8,

    /// <summary>A menu item that takes the place of the main menu's entry of the same path (value not in the sources).</summary>
    ReplaceMain = MenuItem | 16,

    /// <summary>A menu item that closes or cancels (an exit entry; value not in the sources).</summary>
    Cancel = MenuItem | 32,

    /// <summary>A menu item shown in the IDE only, not in a runtime shell (value not in the sources).</summary>
    IdeOnly = MenuItem | 64,

    /// <summary>A toolbar command with a key (start/stop of the test mode; value not in the sources).</summary>
    Debugging = Toolbar | KeyPress | 128,

    /// <summary>The save command, in menu and toolbar (value not in the sources).</summary>
    Save = MenuAndToolbar | 256,

    /// <summary>A menu item that opens a link (value not in the sources).</summary>
    Link = MenuItem | 512,

    /// <summary>Part 133's help entries' name of a menu item that opens a link (Link).</summary>
    WebNavigation = Link,

    /// <summary>A plain menu command: a menu item.</summary>
    MenuCommand = MenuItem,

    /// <summary>A toggle of the toolbar's advanced set (value not in the sources).</summary>
    AdvancedToggle = Toolbar | 1024,

    /// <summary>Menu, toolbar and key (part 189's file actions of another version name it where the built ones give All).</summary>
    AlwaysEnabled = All,

    /// <summary>A help-menu entry, such as an about box (part 055 names it; value not in the sources).</summary>
    Help = MenuItem | 2048,

    /// <summary>A top-level menu that only hosts the entries under its path (part 055 names it; value not in the sources).</summary>
    Root = MenuItem | 4096,

    /// <summary>A menu entry that runs a command of the current document's editor panel (part 055 names it; value not in the sources).</summary>
    Panel = MenuItem | 8192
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
