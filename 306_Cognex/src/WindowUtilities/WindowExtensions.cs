/*
 * Extension helpers for WPF windows: one runs an action on the window that templates an element,
 * the other reads a window's native handle.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Interop;

namespace WindowUtilities
{
    internal static class WindowExtensions
    {
        public static void InvokeOnTemplatedWindow(this object e, Action<Window> o)
        {
            // The action runs only when the templated parent is a Window; otherwise nothing
            // happens.
            switch (((FrameworkElement)e).TemplatedParent)
            {
                case Window window:
                    o(window);
                    break;
            }
        }

        public static IntPtr GetHandle(this Window e)
        {
            return new WindowInteropHelper(e).Handle;
        }
    }
}
