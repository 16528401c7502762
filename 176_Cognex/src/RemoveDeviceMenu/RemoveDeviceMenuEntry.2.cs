/*
 * Offers a context-menu command that removes devices by calling Disconnect on the selected nodes.
 * It is visible only for a single DeviceNode whose DeviceStatusMonitor already holds a Device.
 * Visibility then depends on the connection options registered for that device's runtime type. It
 * has no submenu and supplies no metadata of its own.
 */
namespace RemoveDeviceMenu
{
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;

    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Devices.IDE.Properties;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;

    [ExportContextMenuEntry(typeof(Resources), "_Remove", OrderSet = 1, CategorySet = "0Custom")]
    [Shared]
    internal class RemoveDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public RemoveDeviceMenuEntry(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            if (nodes.Count() != 1)
            {
                return false;
            }

            var deviceNode = nodes.First() as DeviceNode;
            // The null-conditional chain sends a non-DeviceNode, or a subject of another type, to
            // the false branch below instead of throwing.
            var deviceInfo = deviceNode?.Subject as DeviceStatusMonitor;

            if (deviceInfo?.Device == null)
            {
                return false;
            }

            var device = deviceInfo.Device;

            // This cast throws if the registered options object is not a DriverConnectionOptions.
            var options = (DriverConnectionOptions)DriverAssociations.GetConnectionOptions(device.GetType());
            if (options.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.Disconnect)
            {
                // With the plain Disconnect option, Remove is offered only while the device is not
                // connected.
                return !device.IsConnected;
            }

            if (options.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.NotSupported)
            {
                return false;
            }

            // Any other option value shows the entry whether or not the device is connected.
            return true;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Every passed node is disconnected, not just one. A node that is not a DeviceNode
            // throws InvalidCastException partway through, after earlier nodes have already been
            // disconnected.
            foreach (var node in nodes)
            {
                ((DeviceNode)node).Disconnect();
            }
        }
    }
}
