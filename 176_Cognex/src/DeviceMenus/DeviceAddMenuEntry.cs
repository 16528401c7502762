/*
 * Supplies the Add context menu entry for a device explorer node, driven by the node's device
 * categories and the drivers that DriverAssociations lists for each. IsVisible shows the entry
 * only when some driver can still be added. When the node has exactly one category with exactly
 * one driver, GetSubItems returns null and Execute adds that device directly. Otherwise
 * GetSubItems builds one sub-entry per category: a direct add entry for a single driver, or a
 * DriverContextMenuEntry to choose among several. A single gate-connected driver is offered only
 * while the node has no child device of that driver's type.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceExplorer;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace DeviceMenus
{
    [Shared]
    [ExportContextMenuEntry(typeof(Cognex.Designer.Devices.IDE.Properties.Resources), "_Add", OrderSet = 1, CategorySet = "1New")]
    class DeviceAddMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public DeviceAddMenuEntry(IDevEnvModeProvider c) : base(c)
        {
        }

        /// <summary>
        /// Casts the first selected node without a check, relying on IsVisible having allowed only
        /// a single DeviceExplorerNode. For categories X (one driver) and Y (two drivers) it yields
        /// a direct add entry for X and a driver-choice entry for Y.
        /// </summary>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selection)
        {
            DeviceExplorerNode devicesNode = (DeviceExplorerNode)selection.First();
            if (!HasSubItems(devicesNode)) return null;
            List<IBaseNodeContextMenuEntry> items = new List<IBaseNodeContextMenuEntry>();
            for (int i = 0; i < devicesNode.DeviceCategories.Count; i++)
            {
                string deviceCategory = devicesNode.DeviceCategories[i];
                // Order follows the category's index, so sub-entries keep the node's category
                // order; only the single-driver branch uses this metadata.
                ContextMenuEntryMetadata subItemMetadata = new ContextMenuEntryMetadata
                {
                    Header = string.Format(Cognex.Designer.Devices.IDE.Properties.Resources._0Device, deviceCategory),
                    Category = ResourceLookup.StringTable.GetString(2948),
                    Order = i,
                };

                var supportingDrivers = DriverAssociations.GetDrivers(deviceCategory);
                // A category with no drivers gets no sub-entry.
                if (supportingDrivers.Length > 0)
                {
                    IBaseNodeContextMenuEntry subItem;
                    if (supportingDrivers.Length == 1)
                    {
                        var driverType = DriverAssociations.GetDriverType(deviceCategory, supportingDrivers[0]);
                        var connectionOptions = DriverAssociations.GetConnectionOptions(deviceCategory, supportingDrivers[0]);

                        // Don't allow adding another gate device 
                        if (connectionOptions.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.Gate &&
                            devicesNode.Children.FirstOrDefault(n => n is DeviceNode && ((DeviceNode)n).Device.GetType() == driverType) != null) continue;

                        // Each category gets its own DeviceConnection, captured by the lambda, so
                        // clicking a sub-entry adds a device with that category and driver.
                        var deviceConnection = new DeviceConnection { DeviceCategory = deviceCategory };
                        deviceConnection.DriverName = supportingDrivers[0];
                        subItem = new DynamicBaseNodeContextMenuEntry(nodes => devicesNode.AddDeviceToNode(deviceConnection), subItemMetadata, ModeProvider);
                    }
                    else
                    {
                        subItem = new DriverContextMenuEntry(devicesNode, deviceCategory, supportingDrivers, ModeProvider);
                    }
                    items.Add(subItem);
                }
            }
            return items;
        }

        /// <summary>
        /// Returns false only for exactly one category with exactly one driver. With zero
        /// categories Count is not 1, so the short-circuit returns true without indexing the list.
        /// </summary>
        private bool HasSubItems(DeviceExplorerNode c)
        {
            return c.DeviceCategories.Count != 1 || DriverAssociations.GetDrivers(c.DeviceCategories[0]).Length != 1;
        }

        /// <summary>
        /// Gives a header naming the category whenever the node has exactly one category; with any
        /// other count it returns null.
        /// </summary>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selection)
        {
            DeviceExplorerNode devicesNode = (DeviceExplorerNode)selection.First();
            if (devicesNode.DeviceCategories.Count == 1)
            {
                var subItemMetadata = new ContextMenuEntryMetadata { Header = string.Format(Cognex.Designer.Devices.IDE.Properties.Resources.Add0Device, devicesNode.DeviceCategories.First()) };
                subItemMetadata.Category = ResourceLookup.StringTable.GetString(2948);
                subItemMetadata.Order = 1;
                return subItemMetadata;
            }
            return null;
        }

        /// <summary>
        /// Returns true at the first driver with no connection options, or at the first gate driver
        /// whose type has no existing child device. Drivers with any other option are skipped, and
        /// a selection that is not exactly one DeviceExplorerNode hides the entry.
        /// </summary>
        public bool IsVisible(IBaseNode[] selection)
        {
            DeviceExplorerNode devicesNode;

            if (selection.Count() != 1 || (devicesNode = selection.First() as DeviceExplorerNode) == null) return false;

            for (int i = 0; i < devicesNode.DeviceCategories.Count; i++)
            {
                string deviceCategory = devicesNode.DeviceCategories[i];

                var supportingDrivers = DriverAssociations.GetDrivers(deviceCategory);
                foreach (var supportingDriver in supportingDrivers)
                {
                    var connectionOptions = DriverAssociations.GetConnectionOptions(deviceCategory, supportingDriver);
                    if (connectionOptions.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.None) return true;

                    var driverType = DriverAssociations.GetDriverType(deviceCategory, supportingDriver);

                    // Don't allow adding another gate device 
                    if (connectionOptions.SupportedConnectionOptions != DriverConnectionOptions.ConnectOptions.Gate ||
                        devicesNode.Children.FirstOrDefault(n => n is DeviceNode && ((DeviceNode)n).Device.GetType() == driverType) != null) continue;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing unless the node has one category with one driver; in every other case the
        /// sub-entries do the adding.
        /// </summary>
        public void Execute(IBaseNode[] selection)
        {
            DeviceExplorerNode devicesNode = (DeviceExplorerNode)selection.First();
            if (HasSubItems(devicesNode)) return;
            string deviceCategory = devicesNode.DeviceCategories[0];
            var supportingDrivers = DriverAssociations.GetDrivers(deviceCategory);

            DeviceConnection deviceConnection = new DeviceConnection { DeviceCategory = deviceCategory };
            deviceConnection.DriverName = supportingDrivers[0];

            devicesNode.AddDeviceToNode(deviceConnection);
        }
    }
}
