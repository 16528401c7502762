/*
 * Adds a Reconnect entry to the explorer context menu for device status monitors. The entry
 * appears only when the monitor's device is a Device whose CanReconnect returns true. Choosing it
 * hands the monitor to the injected configuration window provider, which opens the device
 * configuration window. The visibility check and the execute path each test the subject's type on
 * their own.
 */
using System.Composition;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Devices.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// Reconnect device context menu item
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(
        typeof(Resources),
        nameof(Resources._Reconnect),
        null,
        OrderSet = 1,
        CategorySet = "0New")]
    public class ReconnectMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Injected by the importing constructor and used only when the entry is executed.
        /// </summary>
        private readonly IDeviceConfigurationWindowProvider _deviceConfigurationWindow;
        private static readonly ILogger s_logger = LogManager.GetLogger(typeof(ReconnectMenuItem));

        /// <summary>
        /// Initializes a new instance of the <see cref="ReconnectMenuItem"/> class.
        /// </summary>
        /// <param name="modeProvider">Current development environment mode</param>
        /// <param name="windowProvider"> A window provider</param>
        [ImportingConstructor]
        public ReconnectMenuItem(IDevEnvModeProvider modeProvider, IDeviceConfigurationWindowProvider windowProvider)
            : base(modeProvider) =>
            _deviceConfigurationWindow = windowProvider;

        /// <inheritdoc />
        protected override void InternalExecuteDefault(object subject)
        {
            // Any subject that is not a DeviceStatusMonitor is ignored silently, with no exception
            // and no window.
            if (subject is DeviceStatusMonitor monitor)
            {
                _deviceConfigurationWindow.OpenWindow(monitor);
            }
        }

        /// <inheritdoc />
        protected override bool InternalGetIsVisible(object subject)
        {
            // All three conditions must hold, evaluated left to right with short-circuiting. If
            // the device is null or not a Device, CanReconnect is never called and the entry is
            // hidden.
            return subject is DeviceStatusMonitor monitor &&
                   monitor.Device is Device device &&
                   device.CanReconnect();
        }
    }
}
