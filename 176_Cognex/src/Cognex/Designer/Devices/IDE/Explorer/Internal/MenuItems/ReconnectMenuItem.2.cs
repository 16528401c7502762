/*
 * Context-menu entry, exported through System.Composition as one shared instance, that appears
 * only when the selected subject is a DeviceStatusMonitor whose Device is a concrete Device
 * reporting CanReconnect. When run, it hands that monitor to WindowLauncher.OpenWindow. The
 * visibility check and execution cast the subject separately, and the execute path does not repeat
 * the Device or CanReconnect tests.
 */
using System.Composition;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.Devices.IDE.Explorer.Internal.MenuItems
{
    /// <summary>
    /// the MenuItem for the context menu on the <see cref="DeviceStatusMonitor"/> to reconnect a device
    /// </summary>
    [ExportContextMenuEntry(typeof(Devices.IDE.Properties.Resources), nameof(Devices.IDE.Properties.Resources._Reconnect), OrderSet = 1, CategorySet = "0New")]
    [Shared]
    public class ReconnectMenuItem : SingleSubjectMenuItem
    {
        private static readonly ILogger logger = LogManager.GetLogger(typeof(ReconnectMenuItem));

        /// <summary>
        /// Opens the window for the selected device.
        /// </summary>
        /// <param name="subject">The selected subject.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            DeviceStatusMonitor deviceStatusMonitor = null;

            if (subject is DeviceStatusMonitor)
            {
                deviceStatusMonitor = subject as DeviceStatusMonitor;
            }

            // Any subject that is null or of another type ends here without opening a window.
            if (deviceStatusMonitor == null)
                return;

            WindowLauncher.OpenWindow(deviceStatusMonitor);
        }
        protected override bool InternalGetIsVisible(object subject)
        {
            DeviceStatusMonitor deviceStatus = subject as DeviceStatusMonitor;
            if (deviceStatus == null)
                return false;

            // CanReconnect is only reachable on the concrete Device, so a monitor holding any
            // other device implementation hides the item.
            Device device = deviceStatus.Device as Device;

            if (device == null)
                return false;

            return device.CanReconnect();
        }
    }
}
