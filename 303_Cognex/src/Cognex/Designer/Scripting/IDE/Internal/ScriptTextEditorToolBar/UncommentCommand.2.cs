/*
 * Command that uncomments the selection in a script editor. It raises CanExecuteChanged whenever
 * the editor's selection changes, so bound controls re-query it.
 */
using System;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar
{
    public class UncommentCommand : ICommand
    {
        private readonly ScriptEditorBase _scriptEditor;
        public UncommentCommand(ScriptEditorBase scriptEditorBase)
        {
            _scriptEditor = scriptEditorBase;
            // Subscribing in the constructor ties the command to the editor's lifetime. There is
            // no matching unsubscribe.
            _scriptEditor.SelectionChanged += ScriptEditor_SelectionChanged;
        }
        public event EventHandler CanExecuteChanged;

        private void ScriptEditor_SelectionChanged(object sender, EventArgs e)
        {
            // This passes no selection details; listeners only learn that they should call
            // CanExecute again.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        public bool CanExecute(object parameter)
        {
            return _scriptEditor.CanComment;
        }

        public void Execute(object parameter)
        {
            _scriptEditor.UncommentSelection();
        }
    }
}
