/*
 * Comment toolbar for the script editor, bound to the given view model. It also supplies a key
 * handler so that Ctrl+K and Ctrl+U run the view model's Comment and Uncomment commands.
 */
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace ScriptEditor.ToolBar
{
    internal partial class CommentToolBar : System.Windows.Controls.ToolBar, IKeyboardShortcutProvider
    {
        public CommentToolBar(ScriptTextEditorToolBarViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }

        public IEnumerable<Action<object, KeyEventArgs>> KeyPressHandlers
        {
            // A new list is built on each read and holds just the one toggle handler.
            get { return new List<Action<object, KeyEventArgs>> { ToggleCommentSelectedText }; }
        }

        private void ToggleCommentSelectedText(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+K does not match; each command
            // runs only when its CanExecute allows it.
            if (e.Key == Key.K && Keyboard.Modifiers == ModifierKeys.Control)
            {
                var viewModel = (ScriptTextEditorToolBarViewModel)DataContext;
                if (viewModel.Comment.CanExecute(null))
                    viewModel.Comment.Execute(null);
            }
            else if (e.Key == Key.U && Keyboard.Modifiers == ModifierKeys.Control)
            {
                var viewModel = (ScriptTextEditorToolBarViewModel)DataContext;
                if (viewModel.Uncomment.CanExecute(null))
                    viewModel.Uncomment.Execute(null);
            }
        }
    }
}
