using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Devices.IDE.Properties;

namespace RemoveDeviceMenus
{
    /// <summary>
    /// Visibility depends on the driver's connection options, read per device type rather than per
    /// instance.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Remove", CategorySet="0Custom", OrderSet = 1)]
    internal class RemoveDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public RemoveDeviceMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        /// <summary>
        /// Gets the sub menu items.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <returns>
        /// The sub menu items.
        /// </returns>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        /// <summary>
        /// Gets the internal meta data.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <returns>
        /// The context menu entry meta data.
        /// </returns>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        /// <summary>
        /// Determines whether this node is a valid node to remove
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <returns>
        ///   <c>true</c> if this node is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsVisible(IBaseNode[] nodes)
        {
            DeviceStatusMonitor deviceStatusMonitor;
            // Removal is offered for exactly one selected device node; an empty or multiple
            // selection hides it.
            if (nodes.Count<IBaseNode>() != 1)
            {
                return false;
            }
            DeviceNode node = nodes.First<IBaseNode>() as DeviceNode;
            if (node == null)
            {
                return false;
            }
            deviceStatusMonitor = ((BaseNode)node).Subject as DeviceStatusMonitor;
            // A node without a status monitor or without a device cannot be looked up for
            // connection options.
            if (deviceStatusMonitor == null || deviceStatusMonitor.Device == null)
            {
                return false;
            }
            IDevice device = (IDevice)deviceStatusMonitor.Device;
            // The cast assumes the returned options are DriverConnectionOptions; any other type
            // throws here instead of hiding the entry.
            DriverConnectionOptions connectionOption = (DriverConnectionOptions) DriverAssociations.GetConnectionOptions(device.GetType());
            // With the Remove option the device may be removed only while it is disconnected.
            if (connectionOption.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.Remove && device.IsConnected)
            {
                return false;
            }
            // Only the Disconnect option hides the entry.
            return connectionOption.SupportedDisconnectionOptions != DriverConnectionOptions.DisconnectOptions.Disconnect;
        }

        /// <summary>
        /// Executes the menu item.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        public void Execute(IBaseNode[] nodes)
        {
            // Each node is cast to DeviceNode, so a non-device node throws InvalidCastException.
            for (int i = 0; i < nodes.Length; i++)
            {
                ((DeviceNode)nodes[i]).Remove();
            }
        }
    }
}
