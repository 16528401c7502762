using System.Windows;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// Opens the designer's windows over the application's main window: on the UI thread the main
    /// window becomes the owner (a window of another thread keeps none).
    /// </summary>
    public static class WindowManager
    {
        public static bool? ShowCenteredDialog(this Window window)
        {
            if (SetOwner(window))
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            return window.ShowDialog();
        }

        public static bool? ShowDialog2(Window window)
        {
            SetOwner(window);
            return window.ShowDialog();
        }

        public static void Show2(Window window)
        {
            SetOwner(window);
            window.Show();
        }

        private static bool SetOwner(Window window)
        {
            var application = Application.Current;
            if (application == null || window.Dispatcher != application.Dispatcher)
            {
                return false;
            }

            var mainWindow = application.MainWindow;
            if (mainWindow == null || ReferenceEquals(mainWindow, window))
            {
                return false;
            }

            window.Owner = mainWindow;
            return true;
        }
    }
}
