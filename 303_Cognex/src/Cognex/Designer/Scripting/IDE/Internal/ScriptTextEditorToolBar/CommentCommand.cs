/*
 * Wraps a script editor's comment action as a WPF command. The editor's SelectionChanged is
 * re-raised as CanExecuteChanged, so anything that queries CanExecute sees CanComment change as
 * the selection moves.
 */
using System;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar
{
    public class CommentCommand : ICommand
    {
        private readonly ScriptEditorBase _scriptEditorBase;

        public CommentCommand(ScriptEditorBase scriptEditorBase)
        {
            _scriptEditorBase = scriptEditorBase;
            _scriptEditorBase.SelectionChanged += ScriptEditorOnSelectionChanged;
        }

        public event EventHandler CanExecuteChanged;

        private void ScriptEditorOnSelectionChanged(object sender, EventArgs args)
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a null invocation.
            EventHandler handler = CanExecuteChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        public bool CanExecute(object parameter)
        {
            return _scriptEditorBase.CanComment;
        }

        public void Execute(object parameter)
        {
            _scriptEditorBase.CommentSelection();
        }
    }
}
