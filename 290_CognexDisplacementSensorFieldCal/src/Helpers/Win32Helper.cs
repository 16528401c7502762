/*
 * Changes window chrome through user32 calls. The maximize and minimize methods read the window's
 * style word, clear or set one button bit, and write the word back. The close methods gray out or
 * re-enable the Close command in the window's system menu. Every method takes the native handle
 * from WindowInteropHelper, so it has effect only once the native window exists, which is why
 * WindowUtils waits for Loaded.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Cognex.DisplacementSensorFieldCalibrator.Helpers
{
    public static class Win32Helper
    {
        [DllImport("User32.dll", EntryPoint = "GetWindowLong")]
        static extern int GetWindowLongPtr(IntPtr hWnd, int nIndex);

        [DllImport("User32.dll", EntryPoint = "SetWindowLong")]
        static extern int SetWindowLongPtr(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        /// <summary>
        /// GWL_STYLE selects the window style word, and each WS_ value is a single bit within it.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;
        private const uint MF_BYCOMMAND = 0x00000000;
        private const uint MF_GRAYED = 0x00000001;
        private const uint SC_CLOSE = 0xF060;
        private const uint MF_ENABLED = 0x00000000;

        public static void DisableMaximize(Window window)
        {
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            var value = GetWindowLongPtr(hwnd, GWL_STYLE);
            // Clearing one bit leaves the other style bits intact, for example 0x16CF0000 &
            // ~0x10000 = 0x16CE0000.
            SetWindowLongPtr(hwnd, GWL_STYLE, (value & ~WS_MAXIMIZEBOX));
        }

        public static void DisableMinimize(Window window)
        {
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            var value = GetWindowLongPtr(hwnd, GWL_STYLE);
            SetWindowLongPtr(hwnd, GWL_STYLE, (value & ~WS_MINIMIZEBOX));
        }

        public static void EnableMaximize(Window window)
        {
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            var value = GetWindowLongPtr(hwnd, GWL_STYLE);
            // OR sets the bit again and changes nothing if it is already set.
            SetWindowLongPtr(hwnd, GWL_STYLE, (value | WS_MAXIMIZEBOX));
        }

        public static void EnableMinimize(Window window)
        {
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            var value = GetWindowLongPtr(hwnd, GWL_STYLE);
            SetWindowLongPtr(hwnd, GWL_STYLE, (value | WS_MINIMIZEBOX));
        }

        public static void DisableCloseButton(Window window)
        {
            var hWnd = new WindowInteropHelper(window).Handle;
            var hMenu = GetSystemMenu(hWnd, false);
            // MF_BYCOMMAND is zero, so passing MF_GRAYED alone identifies the item by its command
            // ID, SC_CLOSE.
            EnableMenuItem(hMenu, SC_CLOSE, MF_GRAYED);
        }

        public static void EnableCloseButton(Window window)
        {
            var hWnd = new WindowInteropHelper(window).Handle;
            var hMenu = GetSystemMenu(hWnd, false);
            EnableMenuItem(hMenu, SC_CLOSE, MF_ENABLED);
        }
    }
}
