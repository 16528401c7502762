/*
 * Declares the find, find-and-replace and find-all-references commands for the tag editor as
 * shared routed UI commands that controls can bind to.
 */
using Cognex.Designer.Controls;
using Cognex.Designer.IDE.Properties;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Documents.Internal
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
  public abstract class TagEditorCommands
  {
    /// <summary>
    /// Each command is built once, before any field is read, with localized display text, its field
    /// name as the command name, an owner type and one shortcut.
    /// </summary>
    static TagEditorCommands()
    {
      // Ctrl+F9 raises find all references.
      FindAllReferencesCommand =
        new RoutedUICommand(
          (string) Resources.FindAllReferences,
          nameof(FindAllReferencesCommand),
          typeof(DataGridContextMenuCommands),
          new InputGestureCollection { (InputGesture) new KeyGesture(Key.F9, ModifierKeys.Control) });
      FindAndReplaceCommand =
        new RoutedUICommand(
          (string) Resources.FindAndReplace,
          nameof(FindAndReplaceCommand),
          typeof(TagEditor),
          new InputGestureCollection { (InputGesture) new KeyGesture(Key.H, ModifierKeys.Control) });
      FindCommand =
        new RoutedUICommand(
          (string) Resources.Find,
          nameof(FindCommand),
          typeof(TagEditor),
          new InputGestureCollection { (InputGesture) new KeyGesture(Key.F, ModifierKeys.Control) });
    }

    public static readonly RoutedUICommand FindAllReferencesCommand;
    public static readonly RoutedUICommand FindAndReplaceCommand;
    public static readonly RoutedUICommand FindCommand;
  }
}
