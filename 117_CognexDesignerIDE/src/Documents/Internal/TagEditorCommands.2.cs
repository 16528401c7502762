/*
 * Defines three shared routed UI commands for the tag editor, built once in the static constructor
 * with localized text and keyboard shortcuts: Find on Ctrl+F, Find All References on Ctrl+F9, Find
 * And Replace on Ctrl+H.
 */
using System.Windows.Input;
using Cognex.Designer.Controls;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Documents.Internal
{
	public abstract class TagEditorCommands
	{
		public static readonly RoutedUICommand FindAllReferencesCommand;
		public static readonly RoutedUICommand FindAndReplaceCommand;
		public static readonly RoutedUICommand FindCommand;

		static TagEditorCommands()
		{
			FindCommand = new RoutedUICommand(
				Resources.Find,
				nameof(FindCommand),
				typeof(TagEditor),
				new InputGestureCollection()
				{
					new KeyGesture(Key.F, ModifierKeys.Control),
				});

			// Unlike the other two commands, this one is owned by DataGridContextMenuCommands
			// rather than TagEditor.
			FindAllReferencesCommand = new RoutedUICommand(
				Resources.FindAllReferences,
				nameof(FindAllReferencesCommand),
				typeof(DataGridContextMenuCommands),
				new InputGestureCollection()
				{
					new KeyGesture(Key.F9, ModifierKeys.Control),
				});

			FindAndReplaceCommand = new RoutedUICommand(
				Resources.FindAndReplace,
				nameof(FindAndReplaceCommand),
				typeof(TagEditor),
				new InputGestureCollection()
				{
					new KeyGesture(Key.H, ModifierKeys.Control),
				});
		}
	}
}
