/*
 * Makes a dialog owned by, and centered on, the application's main window.
 */
using System.Windows;

namespace Cognex.Filmstrip.Helpers
{
    internal static class WindowHelper
    {
        public static void SetWindowOwnerAndCenter(Window window)
        {
            window.Owner = Application.Current.MainWindow;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
