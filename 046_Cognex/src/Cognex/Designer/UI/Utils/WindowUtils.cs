using System;
using System.Windows;
using System.Windows.Interop;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// Ties the application's other windows to its main window: its handle, dialogs owned by it and
    /// windows centred on it.
    /// </summary>
    public static class WindowUtils
    {
        /// <summary>
        /// The main window's handle; zero while there is no application or main window.
        /// </summary>
        public static IntPtr MainWindowHandle
        {
            get
            {
                Window main = MainWindow;
                return main == null ? IntPtr.Zero : new WindowInteropHelper(main).Handle;
            }
        }

        /// <summary>
        /// Shows the window modally, owned by the main window and centred on it.
        /// </summary>
        public static bool? OpenCenteredDialog(Window window)
        {
            SetWindowPosition(window);
            return OpenDialog(window, true);
        }

        /// <summary>
        /// Shows the window modally; with setOwner it is owned by the main window, so it stays above it.
        /// </summary>
        public static bool? OpenDialog(Window window, bool setOwner)
        {
            if (setOwner && window != MainWindow)
                new WindowInteropHelper(window).Owner = MainWindowHandle;
            return window.ShowDialog();
        }

        /// <summary>
        /// Centres the window on the main window, or on the screen when there is no main window.
        /// </summary>
        public static void SetWindowPosition(Window window)
        {
            Window main = MainWindow;
            if (main == null || main == window || !main.IsLoaded)
            {
                window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                return;
            }
            double width = double.IsNaN(window.Width) ? window.ActualWidth : window.Width;
            double height = double.IsNaN(window.Height) ? window.ActualHeight : window.Height;
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.Left = main.Left + (main.ActualWidth - width) / 2;
            window.Top = main.Top + (main.ActualHeight - height) / 2;
        }

        private static Window MainWindow => Application.Current?.MainWindow;
    }
}
