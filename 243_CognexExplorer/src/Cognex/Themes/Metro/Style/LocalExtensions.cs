/*
 * Helpers for template code: one runs an action on the window whose template holds an element, the
 * other gets that window's native handle.
 */
using System;
using System.Windows;
using System.Windows.Interop;

namespace Cognex.Themes.Metro.Style
{
    internal static class LocalExtensions
    {
        public static void ForWindowFromTemplate(this object templateFrameworkElement, Action<Window> action)
        {
            // The cast throws for non-FrameworkElement input; a parent that is not a Window skips
            // the action.
            Window window = ((FrameworkElement)templateFrameworkElement).TemplatedParent as Window;
            if (window != null)
            {
                action(window);
            }
        }

        public static IntPtr GetWindowHandle(this Window window)
        {
            return new WindowInteropHelper(window).Handle;
        }
    }
}
