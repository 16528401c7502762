using System;
using Cognex.Explorer.Common.AppServices;

namespace Cognex.Explorer.XProcess
{
    /// <summary>
    /// Provides a main window interface that can be used to pass the window to phase 2 dynamic hosting.
    /// </summary>
    interface IMainWindow
    {
        /// <summary>
        /// Gets the handle of the application main window.
        /// </summary>
        IntPtr WindowHandle
        {
            // Native handle so another process can own windows above the main window.
            get;
        }

        /// <summary>
        /// Brings the main window into front.
        /// </summary>
        void BringToFront();
    }
}
