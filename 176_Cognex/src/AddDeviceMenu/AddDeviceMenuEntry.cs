#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceExplorer;

namespace AddDeviceMenu
{
    /// <summary>   Provides a menu entry for adding drivers. </summary>
    [ExportContextMenuEntry(typeof(Resources), "_Add", null, CategorySet = "0Custom", OrderSet = 1)]
    [Shared()]
    class AddDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="modeProvider"> The mode provider. </param>
        [ImportingConstructor]
        public AddDeviceMenuEntry(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <summary>   Gets the sub items. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        ///
        /// <returns>   The sub items. </returns>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // Submenus are offered only for a single selection. Returning null means no submenu at
            // all, not an empty one.
            if (nodes.Count() != 1) return null;
            var node = nodes.First() as DeviceExplorerNode;
            if (node == null) return null;
            // A direct cast, so a subject that is not a DeviceStatusMonitor throws here instead of
            // returning null.
            var deviceMonitor = (DeviceStatusMonitor)node.Subject;
            if (deviceMonitor.Address == null) return null;
            var drivers = DriverAssociations.GetDrivers(deviceMonitor.Address.DeviceCategory);
            // With zero or one driver there is nothing to choose, so no submenu is built and
            // Execute assigns the default driver instead. With three drivers, three "Using"
            // entries are built.
            if (drivers.Length <= 1) return null;
            var items = new List<IBaseNodeContextMenuEntry>();
            for (var i = drivers.GetLowerBound(0); i <= drivers.GetUpperBound(0); i++)
            {
                // Copied into a loop-local so each lambda captures its own driver. Capturing
                // drivers[i] would read the shared loop variable after the loop has ended.
                var driver = drivers[i];
                var metadata = new SimpleContextMenuEntryMetadata(String.Format(Resources.Using0, driver));
                // The nodes passed at click time are ignored. The driver is applied to the node
                // captured when the submenu was built.
                Action<IBaseNode[]> executeAction = new Action<IBaseNode[]>(n => node.ApplyDriver(driver));
                var menuItem = new DynamicBaseNodeContextMenuEntry(executeAction, metadata, ModeProvider);
                items.Add(menuItem);
            }
            return items;
        }

        /// <summary>   Gets the internal meta data. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        ///
        /// <returns>   The internal meta data. </returns>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        /// <summary>   Query if 'nodes' is visible. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        ///
        /// <returns>   True if visible, false if not. </returns>
        public bool IsVisible(IBaseNode[] nodes)
        {
            if (nodes.Count() != 1) return false;
            var node = nodes.First() as DeviceExplorerNode;
            if (node == null) return false;
            var deviceMonitor = node.Subject as DeviceStatusMonitor;
            if (deviceMonitor == null) return false;
            // The entry appears only while no device is attached to the monitor.
            return deviceMonitor.Device == null;
        }

        /// <summary>   Executes the given nodes. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        public void Execute(IBaseNode[] nodes)
        {
            var node = (DeviceExplorerNode)nodes.First();
            var address = ((DeviceStatusMonitor)node.Subject).Address;
            if (address == null) return;
            var drivers = DriverAssociations.GetDrivers(address.DeviceCategory);
            // When several drivers exist, the choice is made through the sub items, so the top
            // entry does nothing. With zero or one driver the default is assigned.
            if (drivers.Length > 1) return;
            node.AssignDefaultDriver();
        }
    }
}
