using System;
using System.Windows;
using System.Windows.Interop;

namespace Cognex.Common.Wpf
{
    /// <summary>
    /// Parents the WPF windows of the spreadsheet parts to the shell that hosts them: the shell sets the handle of
    /// its main window at start (part 046); without one the windows stand alone.
    /// </summary>
    public static class DialogHelper
    {
        /// <summary>The handle of the hosting shell's main window; zero when no shell set one.</summary>
        public static IntPtr MainWindowHandle { get; set; }

        /// <summary>Whether a shell hosts the part (it has set its main window's handle).</summary>
        public static bool IsInsideShell => MainWindowHandle != IntPtr.Zero;

        /// <summary>Makes the shell's main window the owner of the window (nothing outside a shell).</summary>
        public static void SetOwner(Window window)
        {
            if (window != null && IsInsideShell)
            {
                new WindowInteropHelper(window).Owner = MainWindowHandle;
            }
        }

        /// <summary>Shows the window modally, owned by the shell's main window.</summary>
        public static bool? ShowDialog(Window window)
        {
            SetOwner(window);
            return window.ShowDialog();
        }
    }
}
