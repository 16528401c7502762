/*
 * Adapts a view-model ICommand to IViDiCommand. A callback looks up the ICommand on whichever
 * ViDiEditor is passed in, so each call acts on that editor's command. Display text and an
 * optional keyboard shortcut are fixed at construction. Execute checks CanExecute first, then
 * looks the command up again and runs it.
 */
using System;
using System.Windows.Input;

using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public class ViDiViewModelCommand : IViDiCommand
    {
        /// <summary>
        /// Called on every CanExecute and Execute; it may return null when the editor has no such
        /// command.
        /// </summary>
        public delegate ICommand ViDiEditorViewModelToCommandCallback(ViDiEditor editor);

        private readonly ViDiEditorViewModelToCommandCallback _commandRetriever;
        private readonly string _displayText;
        private readonly KeyGesture _keyboardShortcut;

        public ViDiViewModelCommand(ViDiEditorViewModelToCommandCallback commandRetriever, string name, string keyGesture = "")
        {
            if (commandRetriever == null)
            {
                throw new ArgumentNullException("commandRetriever");
            }

            _commandRetriever = commandRetriever;
            _displayText = name;
            // A null or empty gesture leaves KeyboardShortcut null.
            if (string.IsNullOrEmpty(keyGesture))
            {
                return;
            }
            var KeyGestureConverter = new KeyGestureConverter();
            // For example "Ctrl+S" gives key S with the Control modifier; a string the converter
            // cannot parse throws, failing construction.
            _keyboardShortcut = KeyGestureConverter.ConvertFromString(keyGesture) as KeyGesture; ;
        }

        public string DisplayText
        {
            get
            {
                return _displayText;
            }
        }

        public KeyGesture KeyboardShortcut
        {
            get
            {
                return _keyboardShortcut;
            }
        }

        public bool CanExecute(ViDiEditor editor, object param)
        {
            if (editor == null)
            {
                return false;
            }
            // A null command from the callback counts as not executable rather than an error.
            ICommand tool = _commandRetriever(editor);
            if (tool == null)
            {
                return false;
            }
            return tool.CanExecute(param);
        }

        public void Execute(ViDiEditor editor, object param)
        {
            if (editor == null)
            {
                return;
            }
            // The callback therefore runs twice per Execute, once here and once below.
            if (!CanExecute(editor, param))
            {
                return;
            }
            ICommand tool = _commandRetriever(editor);
            if (tool == null)
            {
                return;
            }
            tool.Execute(param);
        }
    }
}
