/*
 * Code-behind for the script toolbar. It sets the toolbar view model as its DataContext and
 * supplies a key handler that runs the comment command on Ctrl+K and the uncomment command on
 * Ctrl+U, each only when CanExecute allows.
 */
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar;

namespace ScriptToolBarControls
{
    /// <summary>
    /// Interaction logic for ScriptToolBar.xaml
    /// </summary>
    internal partial class ScriptToolBar : IKeyboardShortcutProvider
    {
        public ScriptToolBar(ScriptTextEditorToolBarViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
        
        public IEnumerable<Action<object, KeyEventArgs>> KeyPressHandlers
        {
            get
            {
                // A new list holding the single OnKeyDown handler is built on every read.
                return new List<Action<object, KeyEventArgs>>()
                {
                    OnKeyDown
                };
            }
        }

        private void OnKeyDown(object s, KeyEventArgs e)
        {
            // The cast assumes DataContext is still the view model that the constructor assigned.
            ScriptTextEditorToolBarViewModel model = (ScriptTextEditorToolBarViewModel)DataContext;

            // This is an equality test, not a flag test, so Ctrl+Shift+K and other combined
            // modifiers are ignored.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (e.Key == Key.K && model.Comment.CanExecute(null))
                {
                    model.Comment.Execute(null);
                }
                else if (e.Key == Key.U && model.Uncomment.CanExecute(null))
                {
                    model.Uncomment.Execute(null);
                }
            }
        }
    }
}
