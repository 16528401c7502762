/*
 * Adds a remove command to the explorer context menu for device nodes, exported through
 * composition as a single shared instance. IsVisible shows the entry only when exactly one device
 * node is selected whose subject is a status monitor holding a device, and whose driver's
 * disconnection option allows removal at that moment. Execute then calls Remove on each selected
 * node.
 */
using Cognex.Diagnostics;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Devices;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Core;

namespace DeviceRemoveMenu
{
    /// <summary>
    /// Represents a context menu command to remove a device.
    /// </summary>
    [ExportContextMenuEntry(typeof(Cognex.Designer.Devices.IDE.Properties.Resources), "_Remove", null, OrderSet = 1d, CategorySet = "0Custom")]
    [Shared]
    internal class RemoveDeviceContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public RemoveDeviceContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // No sub-items are supplied; null is returned for every selection.
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            // No per-selection metadata is built; null is returned for any selection.
            return null;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            // An empty selection or a selection of several nodes hides the entry.
            if (nodes.Count() == 1)
            {
                var deviceNode = nodes.First() as DeviceNode;
                if (deviceNode == null)
                {
                    return false;
                }
                var statusMonitor = deviceNode.Subject as DeviceStatusMonitor;
                if (statusMonitor == null)
                {
                    return false;
                }
                if (statusMonitor.Device == null)
                {
                    return false;
                }
                var device = statusMonitor.Device;
                // The disconnection option is looked up from the device's runtime type, not from
                // the node.
                var connectionOptions = DriverAssociations.GetConnectionOptions(device.GetType());
                // An optional-disconnect driver can be removed only while its device is
                // disconnected.
                if (connectionOptions.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.Optional && device.IsConnected)
                {
                    return false;
                }
                // A mandatory-disconnect driver hides the entry whether or not the device is
                // connected.
                if (connectionOptions.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.Mandatory)
                {
                    return false;
                }
                // Any other disconnection option shows the entry.
                return true;
            }
            return false;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // The cast throws InvalidCastException for any node that is not a DeviceNode;
            // IsVisible shows the entry only for a single DeviceNode.
            foreach (var deviceNode in nodes)
            {
                ((DeviceNode)deviceNode).Remove();
            }
        }
    }
}
