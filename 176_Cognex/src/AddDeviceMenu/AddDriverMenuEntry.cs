/*
 * Adds an "Add" context menu entry for one device node whose status monitor has an address but no
 * connected device yet. The entry asks DriverAssociations for the drivers of the address's device
 * category. When there is more than one driver, GetSubItems builds one submenu item per driver,
 * and each item connects the node with that driver. With zero or one driver, Execute connects the
 * node through the parameterless Connect call instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices.Internal;
using AddDeviceMenu;

namespace AddDeviceMenu
{
    /// <summary>
    /// Implementation for a context menu that displays all 
    /// available drivers for the device category of a device node.
    /// </summary>
    [System.Composition.Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Add", null, OrderSet = 1, CategorySet = "0Custom")]
    class AddDriverMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public AddDriverMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(params IBaseNode[] nodes)
        {
            // Submenus are built only for a single selected node; any other selection gets null,
            // as do the failed checks below.
            if (nodes.Count() != 1)
                return null;
            
            var deviceNode = nodes.First() as DeviceNode;
            if (deviceNode == null)
                return null;
           
            // This is a direct cast, unlike the as-cast in IsVisible, so a Subject of another type
            // throws InvalidCastException here.
            var monitor = (DeviceStatusMonitor)deviceNode.Subject;
            if (monitor.Address == null)
                return null;

           var connectionTypes =
                DriverAssociations.GetDrivers(monitor.Address.DeviceCategory);

            // With zero or one driver no submenu is built, and Execute does the connecting. With
            // two drivers, for example, two submenu items are built.
            if (connectionTypes.Length <= 1)
                return null;

            var items = new List<IBaseNodeContextMenuEntry>();
            for (var index = connectionTypes.GetLowerBound(0); index <= connectionTypes.GetUpperBound(0); index++)
            {
                // The driver is copied into a loop-local variable so each lambda captures its own
                // driver rather than the shared index, which ends past the last element.
                var connectionType = connectionTypes[index];
                Action<IBaseNode[]> action = node => deviceNode.Connect(connectionType);
                var cmEntryMetaData = new SimpleContextMenuEntryMetadata(
                    string.Format(Resources.Using0, connectionType));
                var subMenuItem = new DynamicBaseNodeContextMenuEntry(action, cmEntryMetaData, ModeProvider);

                items.Add(subMenuItem);
            }
            return items;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(params IBaseNode[] nodes)
        {
            return null;
        }

        public bool IsVisible(params IBaseNode[] nodes)
        {
            if (nodes.Count() == 1)
            {
                var deviceNode = nodes.First() as DeviceNode;
                if (deviceNode == null)
                {
                    return false;
                }
                var monitor = deviceNode.Subject as DeviceStatusMonitor;
                // Offered only while the monitor has no device yet, meaning the device is not
                // connected, and has an address.
                return monitor != null && monitor.Device == null && monitor.Address != null;
            }
            return false;
        }

        public void Execute(params IBaseNode[] nodes)
        {
            var node = (DeviceNode) nodes.First();
            var monitor = (DeviceStatusMonitor) node.Subject;
            // With several drivers, clicking the parent entry does nothing, because the choice is
            // made through the items from GetSubItems.
            if (DriverAssociations.GetDrivers(monitor.Address.DeviceCategory).Length > 1)
                return;
            // With zero or one driver, the node connects without a driver being named.
            node.Connect();
        }
    }
}
