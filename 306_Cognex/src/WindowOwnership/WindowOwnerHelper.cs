/*
 * Makes a WPF window owned by the running application's main window and can also center it over
 * that owner; the public methods chain internal helpers that pass values as object and cast them
 * back to WPF types.
 */
using System.Windows;
using System.Windows.Controls;

namespace WindowOwnership
{
    internal static class WindowOwnerHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AttachToMainWindowCentered(Window e)
        {
            // The owner is set before the startup location so CenterOwner has a window to center
            // on; both only affect placement if done before the window is first shown.
            SetOwner(e, GetMainWindow(GetCurrentApplication()));
            SetStartupLocation(e, WindowStartupLocation.CenterOwner);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void AttachToMainWindow(Window e)
        {
            SetOwner(e, GetMainWindow(GetCurrentApplication()));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentApplication()
        {
            // Null when no WPF Application exists, in which case reading MainWindow next throws
            // NullReferenceException.
            return Application.Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMainWindow(object e)
        {
            return ((Application)e).MainWindow;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetOwner(object e, object o)
        {
            ((Window)e).Owner = (Window)o;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStartupLocation(object e, WindowStartupLocation o)
        {
            ((Window)e).WindowStartupLocation = o;
        }
    }
}
