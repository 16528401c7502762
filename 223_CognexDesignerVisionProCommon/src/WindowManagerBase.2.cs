/*
 * Shows WPF windows modeless or modal, with or without centering, and makes the application's main
 * window the owner only when the window shares the application dispatcher.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.Common
{
    public abstract class WindowManagerBase : IWindowManager
    {
        public void Show(Window window)
        {
            // A window created on another UI thread cannot take an owner from the main thread, so
            // it is shown unowned. In the centered variants it also keeps its default start
            // position.
            if (window.Dispatcher == Application.Current.Dispatcher)
                window.Owner = Application.Current.MainWindow;

            window.Show();
        }

        public void ShowCentered(Window window)
        {
            if (window.Dispatcher == Application.Current.Dispatcher)
            {
                window.Owner = Application.Current.MainWindow;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            window.Show();
        }

        public bool? ShowCenteredDialog(Window window)
        {
            if (window.Dispatcher == Application.Current.Dispatcher)
            {
                window.Owner = Application.Current.MainWindow;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            // Blocks until the window closes and returns its DialogResult.
            return window.ShowDialog();
        }

        public bool? ShowDialog(Window window)
        {
            if (window.Dispatcher == Application.Current.Dispatcher)
            {
                window.Owner = Application.Current.MainWindow;
            }
            return window.ShowDialog();
        }
    }
}
