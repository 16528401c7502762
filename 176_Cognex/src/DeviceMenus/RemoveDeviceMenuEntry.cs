/*
 * Adds a Remove entry to the context menu of a single device node. The entry is shown only when
 * the node's status monitor holds a loaded device whose driver's disconnection options allow
 * removal. It is exported as a shared composition part. IsVisible decides whether the entry
 * appears, and Execute removes the selected device nodes from the project. GetSubItems and
 * GetInternalMetaData both return null, so the entry has no submenu and no internal metadata.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer2;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace DeviceMenus
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Remove), null, CategorySet = "0Custom", OrderSet = 1d)]
    class RemoveDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public RemoveDeviceMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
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
            // Visibility needs exactly one selected node, so selecting several nodes hides the
            // entry.
            if (nodes.Count() != 1)
            {
                return false;
            }

            DeviceNode deviceNode = nodes.First() as DeviceNode;

            if (deviceNode == null)
            {
                return false;
            }

            // The subject must be a status monitor with a live device instance, and a null
            // anywhere in that chain hides the entry.
            DeviceStatusMonitor attributes = deviceNode.Subject as DeviceStatusMonitor;

            if (attributes == null)
            {
                return false;
            }

            IDevice camera = attributes.Device;

            if (camera == null)
            {
                return false;
            }

            // Connection options are looked up by the device's runtime type, so the rule follows
            // the driver class.
            DriverConnectionOptions connectionOptions = DriverAssociations.GetConnectionOptions(camera.GetType());

            // A CloseOption driver allows removal only while the device is disconnected.
            if (connectionOptions.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.CloseOption && camera.IsConnected)
            {
                return false;
            }

            // Drivers that only disconnect never offer removal, whatever the connection state. Any
            // other option leaves the entry visible.
            if (connectionOptions.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.DisconnectOption)
            {
                return false;
            }

            return true;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // The loop casts each node to DeviceNode and relies on IsVisible having admitted only
            // a single device node.
            foreach (DeviceNode deviceNode in nodes)
            {
                deviceNode.RemoveFromProject();
            }
        }
    }
}
