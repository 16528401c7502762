using System;
using System.Windows;

namespace Cognex.Explorer.Common.AppServices
{
    /// <summary>
    /// A WMI3D exclusive service to assist in cleanly shutting down a PC Configure task.
    /// </summary>
    public interface IWindowHostService : IHostService
    {
        /// <summary>
        /// Handle of the host window, for parenting native or WPF windows so they stay on top of
        /// it.
        /// </summary>
        IntPtr GetParentHandle();
        bool IsEnabled();
        void SetEnabled(bool isEnabled, bool activate);
        /// <summary>
        /// Passing false lets the host ask before closing, for example over unsaved changes;
        /// passing true closes without asking.
        /// </summary>
        void RequestClose(bool force);
    }
}
