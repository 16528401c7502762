/*
 * Exposes the editor's comment action as an ICommand: Execute calls CommentSelection, CanExecute
 * reports CanComment, and selection changes tell bound controls to re-query.
 */
using ScriptSearch;
using System;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar
{
	public class CommentCommand : ICommand
	{
		private readonly ScriptEditorBase _scriptEditorBase;

		public CommentCommand(ScriptEditorBase scriptEditorBase)
		{
			_scriptEditorBase  = scriptEditorBase;
			// Availability depends on the selection, so each SelectionChanged raises
			// CanExecuteChanged.
			_scriptEditorBase.SelectionChanged += (s, e) => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter) => this._scriptEditorBase.CanComment;

		public void Execute(object parameter) => this._scriptEditorBase.CommentSelection();
	}
}
