/*
 * Shows a WPF message box with a fixed icon per kind of message. The box is owned by the active or
 * main window when there is one, and it is always raised through that window's or the
 * application's dispatcher.
 */
using System.Windows;

namespace Cognex.Filmstrip.Helpers
{
    public static class MessageBoxHelper
    {
        public static MessageBoxResult ShowInformation(string messageBoxText, string caption)
        {
            return Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static MessageBoxResult ShowQuestion(string messageBoxText, string caption, MessageBoxButton buttons)
        {
            return Show(messageBoxText, caption, buttons, MessageBoxImage.Question);
        }

        public static MessageBoxResult ShowError(string messageBoxText, string caption)
        {
            return Show(messageBoxText, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult ShowWarning(string messageBoxText, string title)
        {
            return Show(messageBoxText, title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// With no top window, the box is shown with DefaultDesktopOnly and no owner. Otherwise it
        /// is owned by topWindow and run on that window's thread. Both paths run synchronously, so
        /// result is filled in by the lambda before it is returned, and it stays None only if the
        /// box is never shown.
        /// </summary>
        private static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage image)
        {
            var result = MessageBoxResult.None;
            var topWindow = UIFrameworkExtensions.GetTopWindow();

            if (topWindow == null)
            {
                UIFrameworkExtensions.ExecuteOnUI(() =>
                {
                    result = MessageBox.Show(messageBoxText, caption, buttons, image, MessageBoxResult.None,
                        MessageBoxOptions.DefaultDesktopOnly);
                });
            }
            else
            {
                UIFrameworkExtensions.ExecuteOnControlsThread(topWindow, () =>
                {
                    result = MessageBox.Show(topWindow, messageBoxText, caption, buttons, image, MessageBoxResult.None);
                });
                
            }

            return result;
        }
    }
}
