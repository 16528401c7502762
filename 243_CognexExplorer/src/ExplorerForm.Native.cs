// The Win32 calls and messages that ExplorerForm's parts name without a class (the clipboard viewer chain, the focused
// window, the edit messages sent to it, bringing another program's window forward); no file of the sources declares them.
using System;
using System.Runtime.InteropServices;

namespace Cognex.Explorer
{
    partial class ExplorerForm
    {
        private const int WM_CUT = 0x0300;
        private const int WM_COPY = 0x0301;
        private const int WM_PASTE = 0x0302;
        private const int WM_CLEAR = 0x0303;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        private static extern IntPtr SetClipboardViewer(IntPtr hWndNewViewer);

        [DllImport("user32.dll")]
        private static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private static class NativeMethods
        {
            public const int WM_SETFOCUS = 0x0007;
            public const int WM_DRAWCLIPBOARD = 0x0308;
            public const int WM_CHANGECBCHAIN = 0x030D;
        }
    }
}
