/*
 * Adds a Remove entry to the explorer's context menu for device nodes. IsVisible shows it only
 * when one node is selected, that node is a device entry whose subject is a status monitor holding
 * a device, and the device's driver allows removal in its current connection state. Execute then
 * asks each selected device entry to remove itself.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace App.Devices.RemoveMenu
{
    [Shared]
    [ExportContextMenuEntry(HeaderSet = "_Remove", OrderSet = 1, CategorySet = "0Custom")]
    class RemoveDeviceMenuEntry : BaseNodeContextMenuEntry
    {
        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        public override ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        public override bool IsVisible(IBaseNode[] nodes)
        {
            // An empty selection or a multi-selection hides the entry, and Execute casts each node
            // directly, so it depends on this check to keep out non-device nodes.
            if (nodes.Count() != 1)
                return false;
            var entry = nodes.First() as DeviceNodes.DeviceEntry;
            if (entry == null)
                return false;
            var viewModel = entry.Subject as DeviceStatusMonitor;
            if (viewModel == null)
                return false;
            if (viewModel.Device == null)
                return false;
            IDevice device = viewModel.Device;
            // The options are looked up from the device's runtime type, not read from the device
            // instance.
            var connectionOptions = DriverAssociations.GetConnectionOptions(device.GetType());

            // An offline-only driver can be removed only while the device is disconnected; when it
            // is connected, the entry is hidden.
            if (connectionOptions.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.OfflineOnly && device.IsConnected)
                return false;
            // A connected-only driver never offers removal here, whatever the connection state.
            if (connectionOptions.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.ConnectedOnly)
                return false;
            return true;
        }

        public override void Execute(IBaseNode[] nodes)
        {
            foreach (var node in nodes)
            {
                // The cast is direct, so a node that is not a device entry throws
                // InvalidCastException.
                var entry = (DeviceNodes.DeviceEntry)node;
                entry.Remove();
            }
        }
    }
}
