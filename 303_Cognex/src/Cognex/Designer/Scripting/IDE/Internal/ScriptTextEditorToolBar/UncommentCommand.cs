/*
 * Toolbar command that uncomments the editor's selected text and asks for its availability to be
 * re-checked whenever the editor selection changes.
 */
using System;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar
{
    public class UncommentCommand : ICommand
    {
        private readonly ScriptEditorBase _scriptEditorBase;

        public UncommentCommand(ScriptEditorBase scriptEditorBase)
        {
            this._scriptEditorBase = scriptEditorBase;
            // Raising CanExecuteChanged on each selection change makes bound buttons call
            // CanExecute again, which reads the editor's CanComment flag.
            this._scriptEditorBase.SelectionChanged += (s, e) => this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => this._scriptEditorBase.CanComment;
        
        public void Execute(object parameter)
        {
            this._scriptEditorBase.UncommentSelection();
        }

        #endregion
    }
}
