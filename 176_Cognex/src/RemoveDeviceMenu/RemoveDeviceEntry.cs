/*
 * Adds a Remove context-menu entry for a device node that has a device attached. Visibility
 * depends on the driver connection options for the device's runtime type, checked against whether
 * the device is connected. Execute calls RemoveDevice on every node it receives.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace RemoveDeviceMenu
{
    [Shared]
    [ExportContextMenuEntry((typeof(Resources)), nameof(Resources._Remove), null, OrderSet = 1, CategorySet = "0Custom")]
    class RemoveDeviceEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public RemoveDeviceEntry(IDevEnvModeProvider c)
            : base(c)
        {
        }

        #region IContextMenuEntry Members

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        public new bool IsVisible(IBaseNode[] nodes)
        {
            // The entry applies only to a single selection.
            if (nodes.Count() != 1)
                return false;

            DeviceNode deviceNode = nodes.First() as DeviceNode;
            if (deviceNode == null)
                return false;

            DeviceStatusMonitor monitor = deviceNode.Subject as DeviceStatusMonitor;
            // A monitor without a device has nothing to remove.
            if (monitor == null || monitor.Device == null)
                return false;

            // Options are looked up by the device's runtime type, so they reflect the concrete
            // driver class.
            DriverConnectionOptions options = DriverAssociations.GetConnectionOptions(monitor.Device.GetType());
            // Drivers with no disconnect support can be removed only while the device is disconnected.
            if (options.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.None && monitor.Device.IsConnected)
                return false;
            // Explicit-disconnect drivers never show Remove; every other option falls through to true.
            if (options.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.Explicit)
                return false;
            // For example, a driver with None support and a disconnected device reaches this line
            // and shows Remove.
            return true;
        }
 
        public void Execute(IBaseNode[] nodes)
        {
            // Each node is cast to DeviceNode before removal.
            foreach (DeviceNode node in nodes)
                node.RemoveDevice();
        }

        #endregion
    }
}
