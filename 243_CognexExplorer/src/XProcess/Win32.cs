using System;
using System.Runtime.InteropServices;

namespace Cognex.Explorer.XProcess
{
    /// <summary>
    /// The user32 calls that the newer explorer names as Win32.X (WindowHostService enables and disables
    /// the main window while a helper process shows a modal window). It stands in this namespace because
    /// Cognex.Explorer.Win32 is the older explorer's namespace of shell interop types in this build.
    /// </summary>
    internal static class Win32
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnableWindow(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool bEnable);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool IsWindowEnabled(IntPtr hWnd);
    }
}
