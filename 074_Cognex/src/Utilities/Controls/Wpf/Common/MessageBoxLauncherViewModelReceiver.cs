/*
 * Shows modal WPF dialogs for password and user-credential prompts described by view models. Each
 * handler builds its window, gives it an owner through _stackReceiver, binds the view model as
 * DataContext and blocks on ShowDialog; only an accepted dialog copies the typed values back
 * before MarkComplete(true), while anything else completes with false.
 */
namespace Cognex.Utilities.Controls.Wpf.Common
{
    using Cognex.Foundations.Wpf.Common;
    using Cognex.Utilities.Controls.ViewModels.Common;
    using Cognex.Utilities.Controls.Wpf.Windows;
    using System.Net;

    using System.Windows;

    public class MessageBoxLauncherViewModelReceiver : MessageBoxViewModelReceiver
    {

        private void HandlePasswordPromptRequested(PasswordPromptViewModel e)
        {
            var window = new PasswordPromptWindow();
            _stackReceiver.SetWindowOwner(window);
            window.DataContext = e;
            window.Title = e.Heading;

            var dialogResult = window.ShowDialog();

            // ShowDialog returns a nullable bool, so a null result counts as cancelled, just like
            // false, and leaves Password unchanged.
            if (dialogResult == true)
            {
                e.Password = window.Password;
                e.MarkComplete(true);
            }
            else
            {
                e.MarkComplete(false);
            }
        }

        private void HandleUserCredentialsPromptRequested(UserCredentialsPromptViewModel e)
        {
            var LoginWindow = new LoginWindow();

            _stackReceiver.SetWindowOwner(LoginWindow);
            LoginWindow.DataContext = e;

            var dialogResult = LoginWindow.ShowDialog();

            if (dialogResult == true)
            {
                // The domain of any earlier credential is kept; with no earlier credential it
                // becomes empty.
                e.UserCredential = new NetworkCredential(
                    LoginWindow.Username,
                    LoginWindow.Password,
                    e.UserCredential?.Domain ?? string.Empty);

                e.MarkComplete(true);
            }
            else
            {
                e.MarkComplete(false);
            }
        }
    }
}
