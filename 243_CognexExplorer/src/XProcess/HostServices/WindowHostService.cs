/*
 * Gives an out-of-process service access to the main window: its handle, its enabled state through
 * Win32, and close requests passed to a callback. When the service exits, the callback is dropped
 * and a window that the service disabled is enabled and brought to the front again.
 */
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Internal;
using Cognex.Explorer.XProc;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Explorer.XProcess.HostServices
{
    internal class WindowHostService : HostServiceBase, IWindowHostService
    {
        /// <summary>
        /// IWindowHostService specific
        /// </summary>
        private readonly IMainWindow _mainWindow;
        private Action<bool> _closeAction;
        /// <summary>
        /// True when the last SetEnabled call disabled the window, and read by Service_Exited.
        /// </summary>
        private bool _setDisabled = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WindowHostService(IXProcService service, IMainWindow mainWindow, Action<bool> closeAction)
        {
            _mainWindow = mainWindow;
            _closeAction = closeAction;
            // With a null service the Exited handler is never attached, so a disabled window is
            // not enabled again automatically.
            if (service != null)
            {
                service.Exited += Service_Exited;
            }

        }
        /// <summary>
        /// Service API
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IntPtr GetParentHandle()
        {
            return _mainWindow.WindowHandle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEnabled()
        {
            return Win32.IsWindowEnabled(_mainWindow.WindowHandle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEnabled(bool isEnabled, bool activate)
        {
            // The flag is recorded before the window changes, so Service_Exited knows whether to
            // undo a disable.
            _setDisabled = !isEnabled;
            setEnabled(isEnabled, activate);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setEnabled(bool isEnabled, bool activate)
        {
            Win32.EnableWindow(_mainWindow.WindowHandle, isEnabled);
            // The window is brought to the front only when it is being enabled and activation was
            // asked for.
            if (isEnabled && activate) _mainWindow.BringToFront();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestClose(bool force)
        {
            // Once the service has exited the callback is null, so later close requests do
            // nothing.
            _closeAction?.Invoke(force);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Service_Exited(object sender, EventArgs e)
        {
            _closeAction = null;
            if (_setDisabled)
            {
                setEnabled(isEnabled: true, activate: true);
            }
        }
    }
}
