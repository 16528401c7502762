/*
 * Provides a context menu entry for a single selected device node that has no device attached yet,
 * and lets the user pick the driver that connects it. IsVisible gates the entry on the selection
 * alone. GetSubItems and Execute then look up the drivers registered for the device's category
 * through DriverAssociations. With more than one driver, each driver becomes a sub-entry whose
 * action assigns that driver. With at most one driver there are no sub-entries, and Execute
 * assigns the first driver directly.
 */
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices;
using DeviceNodes;
using Properties = Cognex.Designer.Devices.IDE.Properties;

namespace DriverContextMenus
{
    /// <summary>
    /// A context menu element that enables configuring a device for attachments through
    /// different connection types.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Properties.Resources),
        nameof(Properties.Resources._Add), null,
        OrderSet = 1, CategorySet = "0Custom")]
    class AddDriverMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public AddDriverMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        /// <inheritdoc />
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] node)
        {
            // Only a selection of exactly one node yields sub-entries; multi-selection gets none.
            if (node.Count() != 1) return null;
            var deviceNode = node.First() as DeviceNode;
            if (deviceNode == null)
                return null;
            // This is a hard cast, unlike the as-test in IsVisible, so a Subject of another type
            // throws here.
            var status = (DeviceStatusMonitor)deviceNode.Subject;
            if (status.Address == null)
                return null;
            var drivers = DriverAssociations.GetDrivers(status.Address.DeviceCategory);
            // Returning null with one driver or none leaves the entry without a submenu, so a
            // click reaches Execute instead.
            if (drivers.Length <= 1) return null;
            var result = new List<IBaseNodeContextMenuEntry>();
            // The bounds walk the whole array; for a zero-based array of three drivers, i runs 0,
            // 1, 2.
            for (int i = drivers.GetLowerBound(0); i <= drivers.GetUpperBound(0); i++)
            {
                // Copying the element into a per-iteration local gives each lambda its own driver;
                // capturing i instead would see its final value after the loop.
                var connectionType = drivers[i];
                var method = new Action<IBaseNode[]>((nodes) => { deviceNode.AssignDriver(connectionType); });
                // The driver is substituted into the Using0 resource format to build the
                // sub-entry's label.
                var menu = new SimpleContextMenuEntryMetadata(string.Format(Properties.Resources.Using0, connectionType));
                var menuEntry = new DynamicBaseNodeContextMenuEntry(method, menu, ModeProvider);
                result.Add(menuEntry);
            }
            return result;
        }
        /// <inheritdoc />
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] node)
        {
            return null;
        }
        /// <inheritdoc />
        public bool IsVisible(IBaseNode[] node)
        {
            if (node.Count() == 1)
            {
                var deviceNode = node.First() as DeviceNode;
                if(deviceNode == null)
                    return false;
                var status = deviceNode.Subject as DeviceStatusMonitor;
                if (status == null)
                    return false;
                // The entry appears only while no device is attached to the monitor.
                if (status.Device != null)
                    return false;
                return true;
            }
            return false;
        }
        /// <inheritdoc />
        public void Execute(IBaseNode[] node)
        {
            // Execute relies on the selection that IsVisible accepted; these casts throw for any
            // other node or subject type.
            var deviceNode = (DeviceNode)node.First();
            var status = (DeviceStatusMonitor)deviceNode.Subject;
            // IsVisible does not check Address, so a node without an address does nothing here.
            if (status.Address == null)
                return;
            var drivers = DriverAssociations.GetDrivers(status.Address.DeviceCategory);
            // With several drivers the choice is made through the sub-entries from GetSubItems, so
            // Execute does nothing here.
            if (drivers.Length <= 1)
            {
                deviceNode.AssignFirstDriver();
            }
        }
    }
}
