using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The Win32 calls the display controls make: hosting a control in a native parent window, the
    /// clipboard viewer chain the filmstrip display listens to, and playing a sound cell's wave
    /// data.
    /// </summary>
    internal static class NativeMethods
    {
        internal const int GWL_HWNDPARENT = -8;

        private const uint SND_ASYNC = 0x0001;
        private const uint SND_NODEFAULT = 0x0002;
        private const uint SND_MEMORY = 0x0004;

        /// <summary>
        /// The window messages the display controls handle.
        /// </summary>
        internal enum WM
        {
            WM_GETOBJECT = 0x003D,
            WM_LBUTTONDOWN = 0x0201,
            WM_DRAWCLIPBOARD = 0x0308,
            WM_CHANGECBCHAIN = 0x030D
        }

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        internal static extern int SetWindowLong(IntPtr hWnd, int index, IntPtr newLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        internal static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);

        [DllImport("user32.dll")]
        internal static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, WM msg, IntPtr wParam, IntPtr lParam);

        [DllImport("winmm.dll", EntryPoint = "PlaySound")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool PlaySoundData(byte[] data, IntPtr module, uint flags);

        /// <summary>
        /// Plays wave data held in memory; the call returns when the sound has played (the data is not pinned, so it is not played asynchronously).
        /// </summary>
        internal static bool PlaySound(byte[] wavData)
        {
            return PlaySoundData(wavData, IntPtr.Zero, SND_MEMORY | SND_NODEFAULT);
        }
    }
}
