/*
 * Adds a device-node context-menu entry for picking a driver when the node's monitor has no device
 * yet. The entry shows only for exactly one selected device node whose monitor has no device. The
 * driver list comes from the node's address device category. With more than one driver,
 * GetSubItems builds one sub-entry per driver, each applying that driver to the node. With one or
 * no driver, Execute asks the node to select a driver itself. Composition creates one shared
 * instance and injects the mode provider.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceExplorer;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace DeviceDriverChoiceMenu
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Add", null, OrderSet = 1, CategorySet="0Custom")]
    class AddDriverExportForDevice : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public AddDriverExportForDevice(IDevEnvModeProvider c)
            : base(c)
        {
        }

        #region IContextMenuEntry Members

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // Sub-items are built only for a single selection; returning null means no submenu.
            if (nodes.Count() != 1)
                return null;
            DeviceNode node = nodes.First() as DeviceNode;
            if (node == null)
                return null;

            // A direct cast, unlike the checked cast in IsVisible.
            DeviceStatusMonitor monitor = (DeviceStatusMonitor)node.Subject;

            if (monitor.Address == null)
                return null;

            string[] drivers = DriverAssociations.GetDrivers(monitor.Address.DeviceCategory);
            // With zero or one driver there is no submenu, and Execute handles the click instead.
            if (drivers.Length <= 1)
                return null;

            List<IBaseNodeContextMenuEntry> entries = new List<IBaseNodeContextMenuEntry>();
            for (int driver = drivers.GetLowerBound(0); driver <= drivers.GetUpperBound(0); driver++)
            {
                // The driver name is copied into a local so each delegate captures its own name
                // instead of the shared loop index.
                string driverElement = drivers[driver];
                // The delegate ignores its argument and acts on the node captured from
                // GetSubItems.
                Action<IBaseNode[]> action = delegate(IBaseNode[] node1)
                {
                        node.ApplyDriver(driverElement);
                };
                // The entry label comes from the Using0 resource format, with the driver name as
                // its first argument.
                SimpleContextMenuEntryMetadata metaData = new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, driverElement));

                DynamicBaseNodeContextMenuEntry entry = new DynamicBaseNodeContextMenuEntry(action, metaData, this.ModeProvider);
                entries.Add(entry);
            }

            return entries;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        public new bool IsVisible(IBaseNode[] nodes)
        {
            if (nodes.Count() != 1)
                return false;

            DeviceNode node = nodes.First() as DeviceNode;
            if (node == null)
                return false;

            DeviceStatusMonitor monitor = node.Subject as DeviceStatusMonitor;
            if (monitor == null)
                return false;

            // The entry is visible only while no device is attached to the monitor.
            return monitor.Device == null;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Execute does not check the node type, so it depends on IsVisible having admitted
            // only a single device node.
            DeviceNode item = (DeviceNode)nodes.First();
            if (((DeviceStatusMonitor)item.Subject).Address == null)
                return;
            string[] drivers = DriverAssociations.GetDrivers(((DeviceStatusMonitor)item.Subject).Address.DeviceCategory);
            // Two drivers, for example, means the submenu does the work and this returns; zero or
            // one driver falls through to SelectDriver.
            if (drivers.Length > 1)
                return;
            item.SelectDriver();
        }
        #endregion
    }
}
