namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Command object for handling JavaScript find references and goto declaration.
    /// </summary>
    public abstract class JsCommand : ICommand
    {
        /// <summary>
        /// Whether or not the command is enabled.
        /// </summary>
        private bool _isEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="JsCommand"/> class.
        /// </summary>
        protected JsCommand()
        {
            // Commands start enabled, so CanExecute returns true until IsEnabled is set to false.
            this._isEnabled = true;
        }

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets or sets a value indicating whether or not this command is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return this._isEnabled; }
            set
            {
                this._isEnabled = value;
                // This fires on every set, even when the value has not changed, so bound controls
                // always query CanExecute again.
                this.OnCanExecuteChanged(EventArgs.Empty);
            }
        }

        /// <inheritdoc />
        public virtual bool CanExecute(object parameter)
        {
            return this.IsEnabled;
        }

        /// <inheritdoc />
        public virtual void Execute(object parameter)
        {
            // Any parameter that is not a JsTextEditor reaches DoCommand as null.
            JsTextEditor editor = parameter as JsTextEditor;
            // DoCommand is queued on the application dispatcher, so Execute returns before the
            // command has run.
            Application.Current.Dispatcher.BeginInvoke(
                (Action<JsTextEditor>)this.DoCommand,
                new object[] { editor });
        }

        /// <summary>
        /// Executes the command for the given JsTextEditor.
        /// </summary>
        /// <param name="editor">The editor the command refers to.</param>
        protected abstract void DoCommand(JsTextEditor editor);

        /// <summary>
        /// Raises the CanExecuteChanged event.
        /// </summary>
        /// <param name="args">The event arguments for the event.</param>
        protected virtual void OnCanExecuteChanged(EventArgs args)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null to invoke.
            EventHandler handler = this.CanExecuteChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, args);
        }
    }
}
