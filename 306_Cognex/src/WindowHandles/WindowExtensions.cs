/*
 * Helpers that run an action on the Window whose template holds an element, and read a Window's
 * Win32 handle through WindowInteropHelper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;

namespace WindowHandles;

internal static class WindowExtensions
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InvokeOnTemplatedWindow(this object e, Action<Window> o)
    {
        // Throws if e is not a FrameworkElement; a templated parent that is not a Window skips the
        // action.
        var d = ((FrameworkElement)e).TemplatedParent;
        if (d is Window window)
        {
            o(window);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static nint GetWindowHandle(this Window e)
    {
        var info = GetHandleFromHelper(new WindowInteropHelper(e));
        return info;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static nint GetHandleFromHelper(object info) => ((WindowInteropHelper)info).Handle;
}
