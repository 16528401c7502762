/*
 * Offers a context-menu command that connects a device node that has no device yet. The entry is
 * visible only when exactly one DeviceNode is selected and its DeviceStatusMonitor subject has no
 * Device. The drivers registered for the address's device category decide how the click is
 * handled. With two or more drivers, GetSubItems builds one submenu entry per driver, and each one
 * connects using that driver's name. With zero or one driver there is no submenu, and Execute
 * calls Connect without naming a driver.
 */
namespace DeviceContextMenus
{
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;

    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Devices.IDE.Properties;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry; // two classes of this name are built (117, 206); these entries take a mode provider

    /// <summary>
    /// [Shared] makes the composition container hand out one instance, so the methods keep no
    /// per-selection state and read everything from the nodes argument.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), "_Add", OrderSet = 1, CategorySet = "0Custom")]
    [Shared]
    internal class AddDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public AddDeviceMenuEntry(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // A multi-node or empty selection gets no submenu.
            if (nodes.Count() != 1)
            {
                return null;
            }

            var deviceNode = nodes.First() as DeviceNode;
            if (deviceNode == null)
            {
                return null;
            }

            // This is a hard cast, unlike the 'as' test in IsVisible, so a subject of another type
            // throws InvalidCastException here instead of returning null.
            var info = (DeviceStatusMonitor)deviceNode.Subject;
            if (info.Address == null)
            {
                return null;
            }

            var driversList = DriverAssociations.GetDrivers(info.Address.DeviceCategory);
            // For example, one driver gives Length 1 and no submenu, so Execute connects directly;
            // three drivers give three submenu entries.
            if (driversList.Length <= 1)
            {
                return null;
            }

            var result = new List<IBaseNodeContextMenuEntry>();
            for (var i = driversList.GetLowerBound(0); i <= driversList.GetUpperBound(0); i++)
            {
                // driverName is declared inside the loop body, so each lambda captures its own
                // copy rather than the last value.
                var driverName = driversList[i];

                // Resources.Using0 takes the driver name as its format argument. The lambda
                // ignores its node parameter and connects the deviceNode captured when the submenu
                // was built.
                result.Add(new DynamicBaseNodeContextMenuEntry(node => deviceNode.Connect(driverName), new ContextMenuEntryMetadata() { Header = string.Format(Resources.Using0, driverName) }, this.ModeProvider));
            }

            return result;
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
            if (deviceNode == null)
            {
                return false;
            }

            var deviceInfo = deviceNode.Subject as DeviceStatusMonitor;
            if (deviceInfo == null)
            {
                return false;
            }

            return deviceInfo.Device == null;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Only the first selected node is used, and an empty array makes First() throw;
            // IsVisible is what restricts the command to a single DeviceNode.
            var node = (DeviceNode) nodes.First();
            // When several drivers fit, the click is left to the submenu entries; running Connect
            // here would skip the user's choice. Without an address there is nothing to connect.
            var address = ((DeviceStatusMonitor)node.Subject).Address;
            if (address == null || DriverAssociations.GetDrivers(address.DeviceCategory).Count() > 1)
            {
                return;
            }

            // Reached with zero or exactly one matching driver, matching the cases where
            // GetSubItems returns null.
            node.Connect();
        }
    }
}
