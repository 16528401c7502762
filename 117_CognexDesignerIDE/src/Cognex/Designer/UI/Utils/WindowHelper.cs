using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// Brings a window to the foreground (the waiting dialogs run on their own thread, so the
    /// system has to be asked for it).
    /// </summary>
    public static class WindowHelper
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void SetWindowToForeground(IntPtr handle)
        {
            if (handle != IntPtr.Zero)
            {
                SetForegroundWindow(handle);
            }
        }

        public static void SetWindowToForeground(Window window)
        {
            SetWindowToForeground(new WindowInteropHelper(window).Handle);
        }

        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Takes the minimize and maximize buttons off the window's title bar (the dialogs call it from their
        /// constructors, so it waits for the window's handle).
        /// </summary>
        public static void HideMinimizeMaximizeButtons(Window window)
        {
            window.SourceInitialized += (sender, e) =>
            {
                var handle = new WindowInteropHelper(window).Handle;
                SetWindowLong(handle, GWL_STYLE, GetWindowLong(handle, GWL_STYLE) & ~WS_MAXIMIZEBOX & ~WS_MINIMIZEBOX);
            };
        }
    }
}
