using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    /// <summary>
    /// Default implementation of a dialog service.
    /// </summary>
    /// <remarks>
    /// Note that this class does not need to be reentrant since the users of the IDialogService make the calls
    /// on the message pump thread, so the calls will be serialized for us. It is important that users of this
    /// class do not make the calls from background threads, and instead make the calls through the Dispatcher.
    /// </remarks>
    [Export(typeof(IDialogService))]
    internal class DialogService : IDialogService
    {
        readonly IBackgroundWaiter _backgroundWaiter;

        /// <summary>
        /// A single static logger is shared by every instance of the service.
        /// </summary>
        static readonly ILogger Logger = LogManager.GetLogger(typeof(DialogService));

        /// <summary>
        /// Creates a new instance of the DialogService class using the default background waiter.
        /// </summary>
        [ImportingConstructor]
        public DialogService( IBackgroundWaiter backgroundWaiter )
        {
            _backgroundWaiter = backgroundWaiter;
        }

        /// <summary>
        /// Shows the window as a dialog.
        /// </summary>
        /// <param name="window">The dialog window to show.</param>
        /// <returns>Same as the original function (<see cref="Window.ShowDialog"/>)</returns>
        public bool? ShowDialog(IDialog window)
        {
            return window.ShowDialog();
        }

        /// <summary>
        /// Shows an error message.
        /// </summary>
        /// <param name="title">The window title.</param>
        /// <param name="errorMessage">The error message for the dialog.</param>
        public void ShowError(string title, string errorMessage)
        {
            // The error is logged before the modal box is shown, so the entry exists even while
            // the box is still open.
            Logger.Debug($"{title}, {errorMessage}");
            MessageBoxHelper.ShowError(errorMessage, title);
        }

        /// <summary>
        /// Shows a message box confirmation
        /// </summary>
        /// <param name="title">The window title.</param>
        /// <param name="question">The confirmation message for the dialog.</param>
        /// <returns><c>true</c> if the 'Yes' option is selected; otherwise, 'false'.</returns>
        public bool ShowQuestion(string title, string question)
        {
            MessageBoxResult result = MessageBoxHelper.ShowQuestion(question, title);
            // The result is logged after the box closes, because it is only known then.
            Logger.Debug($"{title}, {question}, {result}");
            return result == MessageBoxResult.Yes;
        }

        /// <inheritdoc/>
        public bool? ShowQuestion(string title, string question, bool includeCancel)
        {
            MessageBoxResult result = MessageBoxHelper.ShowQuestion(question, title, MessageBoxButton.YesNoCancel);
            Logger.Debug($"{title}, {question}, {result}");
            // Cancel maps to null, which lets callers tell it apart from No (false); any other
            // result that is not Yes also returns false.
            if (result == MessageBoxResult.Cancel) return null;
            return result == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Shows a simple text input dialog.
        /// </summary>
        /// <param name="title">The window title.</param>
        /// <param name="subHeading">The subHeading for the dialog.</param>
        /// <param name="userInput">The dialog's initial text box value, and where the user input at the end of the dialog's execution.</param>
        /// <param name="validator">Optional validator function for the input.</param>
        /// <returns>The DialogResult from the dialog.</returns>
        public bool? ShowSimpleInput( string       title,
                                      string       subHeading,
                                      ref string   userInput,
                                      Func<string,string> validator )
        {
            // The validator is wrapped in a lambda, so a null validator is only called, and fails,
            // when the dialog validates input.
            var dlg = new SimpleTextInputDialog
                {
                    Title      = title,
                    SubHeading = subHeading,
                    InputValidator = input => validator( input ),
                    UserInput  = userInput
                };

            var result = WindowManager.ShowCenteredDialog(dlg);

            // The dialog's text is written back whatever the result, so a cancelled dialog can
            // still change userInput.
            userInput = dlg.UserInput;
            return result;
        }

        /// <summary>
        /// Shows a simple dialog that doesn't block the UI. 
        /// This is useful in cases where an action might take a while and 
        /// the view needs to be updated periodically during the process.
        /// </summary>
        /// <param name="message">The message to be displayed on the dialog.</param>
        /// <param name="action">The action to perform inside the waiting dialog.</param>
        public void ShowWaitingDialog( string message, Action action )
        {
            // Process pending events before the waiting dialog is shown.
            WpfApplication.DoEvents();

            // The waiter is created before the try block, so a failure in Wait skips the finally
            // and nothing is disposed.
            IDisposable waiter = _backgroundWaiter.Wait(message);
            try
            {
                // At a first glance it would make more sense to have the action be an action that creates a task and returns it 
                // and we wait on the task result. This allows the waiter to only be closed after the action is done. Although this 
                // would allow for more asynchronous options - it also means the user has to decorate their task with "ConfigureAwait" to 
                // avoid deadlocks when waiting here on the task result. This api should not burden the developer 
                // hence the current form of action being used.

                action();
            }
            finally
            {
                // Disposing in finally closes the waiting dialog even when the action throws, and
                // the exception still reaches the caller.
                waiter?.Dispose();
            }
        }
    }
}
