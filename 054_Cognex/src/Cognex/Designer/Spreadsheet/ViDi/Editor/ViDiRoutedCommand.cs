/*
 * Adapts a WPF RoutedUICommand to IViDiCommand and routes each call to an input element chosen for
 * the given editor. A callback supplied at construction maps an editor to that target element.
 * When no editor is given, the keyboard-focused element is used instead. An optional key-gesture
 * string is parsed once, in the constructor, into the exposed shortcut.
 */
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public class ViDiRoutedCommand : IViDiCommand
    {
        private readonly RoutedUICommand mCommand;
        private readonly ViDiRoutedCommandCallback mContextGetter;
        private readonly KeyGesture mKeyboardShortcut;

        public delegate IInputElement ViDiRoutedCommandCallback(ViDiEditor editor);

        public ViDiRoutedCommand(RoutedUICommand command, ViDiRoutedCommandCallback commandContextGetter, string keyGesture = "")
        {
            // A null command or callback throws at construction, so GetContext can call the
            // callback without a null check.
            mCommand = command ?? throw new ArgumentNullException(nameof(command));
            mContextGetter = commandContextGetter ?? throw new ArgumentNullException(nameof(commandContextGetter));

            // A null or empty gesture string leaves the shortcut null. A string that
            // KeyGestureConverter cannot parse makes the constructor throw.
            if (!string.IsNullOrEmpty(keyGesture))
            {
                var converter = new KeyGestureConverter();
                mKeyboardShortcut = converter.ConvertFromString(keyGesture) as KeyGesture;
            }
        }

        public string DisplayText => mCommand.Text;

        public KeyGesture KeyboardShortcut => mKeyboardShortcut;

        public bool CanExecute(ViDiEditor editor, object param)
        {
            return mCommand.CanExecute(param, GetContext(editor));
        }

        public void Execute(ViDiEditor editor, object param)
        {
            // Execute checks CanExecute first, so a command that cannot run is skipped silently.
            // The target element is looked up once for the check and again for the run.
            if (CanExecute(editor, param))
                mCommand.Execute(param, GetContext(editor));
        }

        private IInputElement GetContext(ViDiEditor e)
        {
            // With no editor, the target falls back to Keyboard.FocusedElement, which may itself
            // be null.
            if (e != null)
                return mContextGetter(e);

            return (Keyboard.FocusedElement as IInputElement);
        }
    }
}
