/*
 * Provides the IDE's user dialogs through MEF as the IDialogService export: error and question
 * message boxes, a text-input dialog, and a wait indicator around a synchronous action.
 * Message-box outcomes are written to the debug log, and the wait indicator comes from the
 * injected background waiter.
 */
using System;
using System.Composition;
using System.Windows;
using Cognex.Designer.Editor;
using Cognex.Designer.UI.Implementation;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    [Export(typeof(IDialogService))]
    internal class DialogService : IDialogService
    {
        #region Private Constants

        private static readonly ILogger Log = LogManager.GetLogger(typeof(DialogService));

        #endregion

        #region Member Variables

        private readonly IBackgroundWaiter backgroundWaiter;

        #endregion

        #region Constructors

        [ImportingConstructor]
        public DialogService(IBackgroundWaiter backgroundWaiter)
        {
            this.backgroundWaiter = backgroundWaiter;
        }

        #endregion

        public bool? ShowDialog(IDialog window)
        {
            return window.ShowDialog();
        }

        public void ShowError(string title, string errorMessage)
        {
            // The message is logged before the box is shown, so the log entry exists even while
            // the modal box blocks.
            Log.Debug(title + " - " + errorMessage);

            MessageBoxHelper.ShowError(errorMessage, title);
        }

        public bool ShowQuestion(string title, string question)
        {
            var result = MessageBoxHelper.ShowQuestion(question, title);
            
            Log.Debug(title + " - " + question + " - " + result.ToString());
            return result == MessageBoxResult.Yes;
        }

        public bool? ShowQuestion(string title, string question, bool includeCancel)
        {
            // Always shows Yes/No/Cancel, whatever value includeCancel has.
            var result = MessageBoxHelper.ShowQuestion(question, title, MessageBoxButton.YesNoCancel);
            
            Log.Debug(title + " - " + question + " - "  + result.ToString());
            
            // Cancel maps to null, Yes to true, and any other result such as No to false.
            if (result == MessageBoxResult.Cancel)
            {
                return null;
            }

            return result == MessageBoxResult.Yes;
        }

        public bool? ShowSimpleInput(string title, string subHeading, ref string userInput, Func<string, string> validator)
        {
            // The dialog starts from the caller's current text, and its final text is written back
            // through the ref parameter whether the user confirmed or cancelled.
            var textInputDialog = new SimpleTextInputDialog
            {
                Title = title,
                SubHeading = subHeading,
                InputValidator = input => validator(input),
                UserInput = userInput,
            };

            var returnValue = WindowManager.ShowCenteredDialog(textInputDialog);

            userInput = textInputDialog.UserInput;
            return returnValue;
        }

        public void ShowWaitingDialog(string message, Action action)
        {
            // Pending UI messages are processed first so the window is up to date before the wait
            // indicator appears.
            WpfApplication.DoEvents();

            IDisposable continueOperation = backgroundWaiter.Wait(message);

            try
            {
                action();
            }
            finally
            {
                // Disposing the token ends the wait indicator even if the action throws; the null
                // check covers a waiter that returns no token.
                continueOperation?.Dispose();
            }
        }
    }
}
