/*
 * Wraps one command as a menu entry and runs it against the inner editor of whichever document
 * editor was last passed to SetDocumentEditor. The entry shows only while such an editor is set,
 * and both running and availability checks log any exception instead of letting it escape.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Editor;
using Cognex.Diagnostics.Logging;
using ViDi.NET.UI;

namespace ViDiEditorActions
{
    internal class ViDiEditorMenuAction : MenuActionBase
    {
        private static readonly ILogger s_logger = LogManager.GetLogger(typeof(ViDiEditorMenuAction));

        private readonly IViDiCommand fCommand;
        private ViDiDocumentEditor _editor;

        public ViDiEditorMenuAction(MenuActionBase parent, double position, IViDiCommand command)
        {
            fCommand = command;
            // The path is the parent's path plus the command's display text, so two commands with
            // the same text under one parent get the same path.
            Path = parent.Path + AppConstants.PassMenuSeparator + command.DisplayText;
            Position = position;
            ActionType = ActionType.Panel;
            DisplayName = command.DisplayText;
            KeyGesture = command.KeyboardShortcut;
        }

        protected override void OnExecute(object parameter)
        {
            // With no editor set, running only logs an error; CanExecute reports false in the same
            // case.
            if (_editor == null)
            {
                s_logger.Error(AppConstants.ControllerNotDefined + fCommand?.DisplayText + " ");
                return;
            }

            try
            {
                var editor = _editor.Editor;

                fCommand.Execute(editor, parameter);
                // Focus goes back to the editor only if Execute did not throw.
                editor.Focus();
            }
            catch (Exception e)
            {
                s_logger.ErrorException(AppConstants.ErrorWhileExecutingCommand + fCommand?.DisplayText, e);
            }
        }

        protected override bool CanExecute(object parameter)
        {
            if (_editor == null)
            {
                return false;
            }

            try
            {
                return fCommand.CanExecute(_editor.Editor, parameter);
            }
            catch (Exception e)
            {
                s_logger.ErrorException(AppConstants.ErrorWhileExecutingCommand + fCommand?.DisplayText, e);
                // A command whose check throws is treated as unavailable.
                return false;
            }
        }

        public void SetDocumentEditor(ViDiDocumentEditor editorViDi)
        {
            // Passing null detaches the editor and hides the entry.
            _editor = editorViDi;
            IsVisible = _editor != null;
        }
    }
}
