/*
 * Hooks a window's message procedure to turn Win32 size messages into higher-level events. WM_SIZE
 * with a minimized or maximized type records that state and raises the matching event. A later
 * restore raises RestoredFromMinimize or RestoredFromMaximize, chosen by the recorded state, and
 * then clears it. WM_EXITSIZEMOVE, sent when a move or resize drag ends, raises FinishedResizing.
 */
using System;
using System.Windows.Interop;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WPF
{
    class WndProcHelper
    {
        private const int WM_SIZE = 0x0005;
        private const int SIZE_RESTORED = 0;
        private const int SIZE_MINIMIZED = 1;
        private const int SIZE_MAXIMIZED = 2;

        private const int WM_EXITSIZEMOVE = 562;

        internal delegate void WndProcSizeChangedEventHandler();

        internal event WndProcSizeChangedEventHandler FinishedResizing;
        internal event WndProcSizeChangedEventHandler Minimized;
        internal event WndProcSizeChangedEventHandler Maximized;
        internal event WndProcSizeChangedEventHandler RestoredFromMinimize;
        internal event WndProcSizeChangedEventHandler RestoredFromMaximize;

        enum WindowState { NONE, MINIMIZED, MAXIMIZED };

        /// <summary>
        /// Last minimized or maximized state, or NONE after a restore; it decides which restore
        /// event a SIZE_RESTORED raises.
        /// </summary>
        WindowState _windowState;

        internal WndProcHelper(HwndSource hwndSource)
        {
            // With a null source no hook is added, so none of the events ever fire.
            if (hwndSource != null)
            {
                hwndSource.AddHook(WndProc);
            }
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            int param = 0;

            switch (msg)
            {
                case WM_SIZE:

                    // For WM_SIZE the resize type arrives in wParam; resize types other than the
                    // three handled below are ignored.
                    param = wParam.ToInt32();

                    switch (param)
                    {
                        case SIZE_MINIMIZED:
                            _windowState = WindowState.MINIMIZED;
                            if (Minimized != null)
                                Minimized();
                            break;

                        case SIZE_MAXIMIZED:
                            _windowState = WindowState.MAXIMIZED;
                            if (Maximized != null)
                                Maximized();
                            break;

                        case SIZE_RESTORED:

                            // An ordinary resize arrives as SIZE_RESTORED with state NONE and
                            // raises nothing; e.g. maximizing and then restoring raises Maximized,
                            // then RestoredFromMaximize, and resets the state.
                            if (_windowState == WindowState.MINIMIZED)
                            {
                                if (RestoredFromMinimize != null)
                                    RestoredFromMinimize();
                            }
                            else if (_windowState == WindowState.MAXIMIZED)
                            {
                                if (RestoredFromMaximize != null)
                                    RestoredFromMaximize();
                            }

                            _windowState = WindowState.NONE;
                            break;
                    }
                    break;

                case WM_EXITSIZEMOVE:
                    if (FinishedResizing != null)
                        FinishedResizing();
                    break;
            }

            // Returning zero without setting handled lets the message continue to normal
            // processing.
            return IntPtr.Zero;
        }
    }
}
