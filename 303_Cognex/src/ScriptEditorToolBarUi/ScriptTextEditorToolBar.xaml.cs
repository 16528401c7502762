/*
 * A WPF toolbar bound to the script editor toolbar view model. It also provides a key handler:
 * Ctrl+K runs the comment command and Ctrl+U runs the uncomment command, each only when its
 * CanExecute allows it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar;

namespace ScriptEditorToolBarUi
{
    /// <summary>
    /// Interaction logic for ScriptTextEditorToolBar.xaml
    /// </summary>
    internal partial class ScriptEditorToolBarControl : ToolBar, IKeyboardShortcutProvider
    {
        public ScriptEditorToolBarControl(ScriptTextEditorToolBarViewModel viewModel)
        {
            InitializeComponent();
            // KeyPressHandler casts DataContext back to this view model type, so it must not be
            // replaced with another type.
            DataContext = viewModel;
        }
        /// <summary>
        /// A new one-item list is built on every read.
        /// </summary>
        public IEnumerable<System.Action<object, KeyEventArgs>> KeyPressHandlers => new List<System.Action<object, KeyEventArgs>>()
        {
            KeyPressHandler
        }; 
        private void KeyPressHandler(object sender, KeyEventArgs e)
        {
            var viewModel = (ScriptTextEditorToolBarViewModel)DataContext;

            // Equality means Control alone. Ctrl+Shift+K does not match.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (e.Key == Key.K)
                {
                    // Checking CanExecute first makes the shortcut a no-op when the editor does
                    // not allow the action.
                    if (viewModel.Comment.CanExecute(null))
                    {
                        viewModel.Comment.Execute(null);
                    }
                }
                else if (e.Key == Key.U)
                {
                    if (viewModel.Uncomment.CanExecute(null))
                    {
                        viewModel.Uncomment.Execute(null);
                    }
                }
            }
        }


    }
}
