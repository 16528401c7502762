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
    }
}
