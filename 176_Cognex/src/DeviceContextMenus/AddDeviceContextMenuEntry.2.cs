/*
 * Builds the "Add" context menu entry for a device parameter node, offering one way to create a
 * device for each device category and driver registered in DriverAssociations. IsVisible decides
 * whether the entry appears, and GetInternalMetaData supplies its label. When there is exactly one
 * category with exactly one driver, Execute opens the device parameter editor directly. Otherwise
 * GetSubItems builds a submenu with one item per category, and a category with several drivers
 * gets a nested DriverChoiceContextMenuEntry. Every path ends in
 * DeviceParameterNode.EditDeviceParameters with a DeviceConnection naming the chosen category and
 * driver.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceParameters;
using DriverContextMenus;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

#pragma warning disable 1591
namespace DeviceContextMenus
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Add), null, OrderSet = 1, CategorySet = "1New")]
    [Shared]
    internal class AddDeviceContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public AddDeviceContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // The direct cast assumes the first node is a DeviceParameterNode, which IsVisible
            // checks; any other node type makes the cast throw InvalidCastException.
            var deviceCatNode = (DeviceParameterNode)nodes.First();
            // One category with one driver gets no submenu (null), because Execute handles that
            // case directly.
            if (!CanAddMultipleDevices(deviceCatNode))
            {
                return null;
            }

            var entries = new List<IBaseNodeContextMenuEntry>();

            // Order takes the loop index, so submenu items follow the order of GetParameterNames.
            for (var dev = 0; dev < deviceCatNode.GetParameterNames().Count; dev++)
            {
                var deviceCat = deviceCatNode.GetParameterNames()[dev];
                var metadata = new SimpleContextMenuEntryMetadata(string.Format(Resources._0Device, deviceCat))
                {
                    Category = $"{ContextMenuCategories.New}.{ContextMenuSubCategories.Device}",
                    Order = dev
                };

                // A category with no registered drivers produces no submenu item at all.
                var drivers = DriverAssociations.GetDrivers(deviceCat);
                if (drivers.Length == 0)
                {
                    continue;
                }

                IBaseNodeContextMenuEntry driverNode;
                // We don't need to add drivers sub level menu if there is only one driver to choose from
                if (drivers.Length == 1)
                {
                    var connectionOptions = DriverAssociations.GetConnectionOptions(deviceCat, drivers[0]);
                    var deviceType = DriverAssociations.GetDriverType(deviceCat, drivers[0]);

                    // An AlreadyConnected driver is left out once a child DeviceNode already holds
                    // a device of that driver's type, so that device cannot be added a second time
                    // from here.
                    if (connectionOptions.SupportedConnectionOptions ==
                        DriverConnectionOptions.ConnectOptions.AlreadyConnected &&
                        deviceCatNode.Children.FirstOrDefault(d => d is DeviceServiceHelper.DeviceNode deviceNode && deviceNode.GetDevice().GetType() == deviceType) !=
                        null)
                    {
                        continue;
                    }
                    // dConnection is declared inside the loop, so each lambda captures its own
                    // category and driver pair rather than the last one.
                    var dConnection = new DeviceConnection
                    {
                        DeviceCategory = deviceCat,
                        DriverName = drivers[0]
                    };
                    driverNode = new DynamicBaseNodeContextMenuEntry(obj => deviceCatNode.EditDeviceParameters(dConnection), metadata, ModeProvider);
                }
                else
                {
                    // With two or more drivers, the category becomes a nested entry that lists one
                    // choice per driver.
                    driverNode = new DriverChoiceContextMenuEntry(deviceCatNode, deviceCat, drivers, ModeProvider);
                }

                entries.Add(driverNode);
            }

            return entries;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            var deviceCatNode = (DeviceParameterNode)nodes.First();
            // A label naming the category is supplied only when exactly one category exists; with
            // zero or several categories this returns null.
            if (deviceCatNode.GetParameterNames().Count == 1)
            {
                var metadata = new SimpleContextMenuEntryMetadata(
                    string.Format(Resources.Add0Device, deviceCatNode.GetParameterNames().First()))
                {
                    Category = $"{ContextMenuCategories.New}.{ContextMenuSubCategories.Device}",
                    Order = 1
                };
                return metadata;
            }
            return null;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            var deviceCatNode = nodes.FirstOrDefault() as DeviceParameterNode;
            // The entry is considered only when exactly one node is selected and it is a
            // DeviceParameterNode.
            if (nodes.Count() == 1 && deviceCatNode != null)
            {
                for (var i = 0; i < deviceCatNode.GetParameterNames().Count; i++)
                {
                    var deviceCat = deviceCatNode.GetParameterNames()[i];

                    var drivers = DriverAssociations.GetDrivers(deviceCat);
                    foreach (var driver in drivers)
                    {
                        var connectionOptions = DriverAssociations.GetConnectionOptions(deviceCat, driver);
                        // A driver makes the entry visible in exactly two cases: its connect
                        // options equal the enum default, or they are AlreadyConnected and no
                        // child device of the driver's type exists yet; other options never return
                        // true here.
                        if (connectionOptions.SupportedConnectionOptions != default(DriverConnectionOptions.ConnectOptions))
                        {
                            var deviceType = DriverAssociations.GetDriverType(deviceCat, driver);
                            if (connectionOptions.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.AlreadyConnected &&
                                deviceCatNode.Children.FirstOrDefault(d => d is DeviceServiceHelper.DeviceNode deviceNode && deviceNode.GetDevice().GetType() == deviceType) == null)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public void Execute(IBaseNode[] nodes)
        {
            var deviceCatNode = (DeviceParameterNode)nodes.First();

            // This is the same one-category, one-driver test that makes CanAddMultipleDevices
            // return false, so Execute acts only when there is no submenu.
            if (deviceCatNode.GetParameterNames().Count == 1 && DriverAssociations.GetDrivers(deviceCatNode.GetParameterNames()[0]).Length == 1)
            {
                var deviceConnection = new DeviceConnection { DeviceCategory = deviceCatNode.GetParameterNames()[0], DriverName = DriverAssociations.GetDrivers(deviceCatNode.GetParameterNames()[0])[0] };
                deviceCatNode.EditDeviceParameters(deviceConnection);
            }
        }

        /// <summary>
        /// Returns false only for a single category with exactly one driver. Zero categories
        /// returns true, and GetSubItems then gives an empty list.
        /// </summary>
        private bool CanAddMultipleDevices(DeviceParameterNode deviceCatNode)
        {
            if (deviceCatNode.GetParameterNames().Count == 1 && DriverAssociations.GetDrivers(deviceCatNode.GetParameterNames()[0]).Length == 1)
            {
                return false;
            }

            return true;
        }
    }
}
