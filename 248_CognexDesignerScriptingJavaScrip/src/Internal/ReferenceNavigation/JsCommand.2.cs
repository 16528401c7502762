using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    /// <summary>
    /// Handles an <see cref="ICommand"/> for a <see cref="JsTextEditor"/> instance.
    /// </summary>
    public abstract class JsCommand : ICommand
    {
        /// <summary>
        /// Starts enabled, so CanExecute returns true until something sets IsEnabled to false.
        /// </summary>
        private bool _isEnabled = true;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets a value that indicates whether the command is currently enabled.
        /// </summary>
        public bool IsEnabled
        {
            get => _isEnabled;
            // Raises CanExecuteChanged on every assignment, even when the value is unchanged, so
            // bound controls requery each time.
            set
            {
                _isEnabled = value;
                OnCanExecuteChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Determines whether the command can be executed in the current <see cref="IsEnabled"/> state.
        /// </summary>
        /// <param name="parameter">The <see cref="JsTextEditor"/> on which the command executes.</param>
        /// <returns>True is the command can be executed, false otherwise.</returns>
        public virtual bool CanExecute(object parameter) => IsEnabled;

        /// <summary>
        /// Performs the command for the targeted text editor.
        /// </summary>
        /// <param name="parameter">The <see cref="JsTextEditor"/> on which the command executes.</param>
        public virtual void Execute(object parameter)
        {
            // A parameter that is not a JsTextEditor becomes null here and is still passed to
            // DoCommand.
            var editor = parameter as JsTextEditor;
            // BeginInvoke queues the work on the application dispatcher, so Execute returns before
            // DoCommand runs and exceptions from DoCommand are not raised to the caller of
            // Execute.
            Application.Current.Dispatcher.BeginInvoke((Action<JsTextEditor>)DoCommand, editor);
        }

        protected virtual void OnCanExecuteChanged(EventArgs args)
        {
            CanExecuteChanged?.Invoke(this, args);
        }

        protected abstract void DoCommand(JsTextEditor editor);
    }
}
