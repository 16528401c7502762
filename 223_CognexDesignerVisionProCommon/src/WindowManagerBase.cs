/*
 * Shows WPF windows either modelessly or modally. Before showing, it makes the application's main
 * window the owner only when the window uses the application dispatcher. The dialog variants
 * return the window's DialogResult.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.Common
{
    public abstract class WindowManagerBase : IWindowManager
    {
        public void Show(Window window)
        {
            // WPF rejects an owner from another thread, so windows on other dispatchers are shown
            // without an owner.
            if (window.Dispatcher == Application.Current.Dispatcher)
            {
                window.Owner = Application.Current.MainWindow;
            }

            window.Show();
        }

        public void ShowCentered(Window window)
        {
            if(window.Dispatcher == Application.Current.Dispatcher)
            {
                window.Owner = Application.Current.MainWindow;
                // CenterOwner needs an owner, so it is set only together with one.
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

            // Blocks until the window closes.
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
