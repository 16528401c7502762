/*
 * Adds a context-menu entry that removes a device node from the project. IsVisible shows the entry
 * only when exactly one node is selected, that node is a DeviceNode whose Subject is a
 * DeviceStatusMonitor with a device attached, and the device's driver is not set to always
 * disconnect. Execute does none of these checks; it casts each node to DeviceNode and calls
 * RemoveFromProject on it.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer2;

namespace DeviceRemoveMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Remove), CategorySet = "0Custom", OrderSet = 1)]
    [Shared]
    internal class RemoveDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public RemoveDeviceMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        #region IBaseNodeContextMenuEntry properties

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] baseNodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }
        #endregion

        #region IBaseNodeContextMenuEntry methods

        public bool IsVisible(IBaseNode[] nodes)
        {
            // An empty selection or a multi-node selection hides the entry.
            if (nodes.Length != 1)
            {
                return false;
            }

            DeviceNode deviceNode = nodes.First() as DeviceNode;
            if (deviceNode == null)
            {
                return false;
            }

            DeviceStatusMonitor statusMonitor = deviceNode.Subject as DeviceStatusMonitor;
            if (statusMonitor == null)
            {
                return false;
            }

            if (statusMonitor.Device == null)
            {
                return false;
            }

            // This cast is unchecked, and only the null case of Device was ruled out above.
            IDevice device = (IDevice)statusMonitor.Device;

            // Connection options are looked up by the device's runtime type, so two devices of the
            // same driver type get the same visibility.
            DriverConnectionOptions options = DriverAssociations.GetConnectionOptions(device.GetType());
            // Only AlwaysDisconnect hides the entry; every other disconnection option leaves it
            // visible.
            if (options.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.AlwaysDisconnect)
            {
                return false;
            }

            return true;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Every node is cast without a check, so a node that is not a DeviceNode throws
            // InvalidCastException here.
            for (int i = 0; i < nodes.Length; i++)
            {
                ((DeviceNode)nodes[i]).RemoveFromProject();
            }
        }
        #endregion
    }
}
