using System;
using System.Windows;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// The IDE's message boxes: each shows its text with the icon of its kind, owned by the
    /// application's active window and on the application's dispatcher thread.
    /// </summary>
    public static class MessageBoxHelper
    {
        public static MessageBoxResult ShowError(string messageBoxText, string caption)
        {
            return Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult ShowWarning(string messageBoxText, string caption)
        {
            return Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static MessageBoxResult ShowInformation(string messageBoxText, string caption)
        {
            return Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static MessageBoxResult ShowQuestion(string messageBoxText, string caption)
        {
            return ShowQuestion(messageBoxText, caption, MessageBoxButton.YesNo);
        }

        public static MessageBoxResult ShowQuestion(string messageBoxText, string caption, MessageBoxButton buttons)
        {
            return Show(messageBoxText, caption, buttons, MessageBoxImage.Question);
        }

        public static MessageBoxResult ShowWarningQuestion(string messageBoxText, string caption)
        {
            return ShowWarningQuestion(messageBoxText, caption, MessageBoxButton.YesNo);
        }

        public static MessageBoxResult ShowWarningQuestion(string messageBoxText, string caption, MessageBoxButton buttons)
        {
            return Show(messageBoxText, caption, buttons, MessageBoxImage.Warning);
        }

        /// <summary>Shows the exception's message as an error.</summary>
        public static MessageBoxResult ShowException(Exception exception)
        {
            return ShowException(exception.GetType().Name, exception);
        }

        /// <summary>Shows the exception's message as an error under the caption.</summary>
        public static MessageBoxResult ShowException(string caption, Exception exception)
        {
            return ShowError(exception.Message, caption);
        }

        private static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage image)
        {
            var application = Application.Current;
            if (application == null)
            {
                return MessageBox.Show(messageBoxText, caption, buttons, image);
            }

            if (!application.Dispatcher.CheckAccess())
            {
                return application.Dispatcher.Invoke(() => Show(messageBoxText, caption, buttons, image));
            }

            Window owner = null;
            foreach (Window window in application.Windows)
            {
                if (window.IsActive)
                {
                    owner = window;
                    break;
                }
            }

            return owner == null
                ? MessageBox.Show(messageBoxText, caption, buttons, image)
                : MessageBox.Show(owner, messageBoxText, caption, buttons, image);
        }
    }
}
