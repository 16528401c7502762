/*
 * Exposes a WPF window's native handle through IMainWindow, taking the handle once at construction
 * and returning that cached value afterwards.
 */
namespace Cognex.Explorer.XProcess
{
    using System;
    using System.Windows.Interop;

    public class EmulatorWindowHost : IMainWindow
    {
        private readonly WindowInteropHelper windowInteropHelper;
        private readonly IntPtr windowHandle;

        public EmulatorWindowHost(WindowInteropHelper windowInteropHelper)
        {
            this.windowInteropHelper = windowInteropHelper;
            // EnsureHandle creates the Win32 handle even before the window is shown, so
            // WindowHandle is non-zero straight away.
            this.windowHandle = this.windowInteropHelper.EnsureHandle();
        }

        public IntPtr WindowHandle => this.windowHandle;

        public void BringToFront()
        {
        }
    }
}
