/*
 * Builds the "Add" context-menu entry for a device-category node in the explorer. If the node
 * lists one category with one driver, the entry is a plain command and Execute adds the device.
 * Otherwise GetSubItems returns one item per category that has drivers: a category with one driver
 * adds its device at once, and a category with several drivers opens a MultiDriverMenuEntry to
 * pick one. HasSubItems chooses between these paths, so Execute and the sub-items never both add a
 * device. Each method reads category tags from the first selected node and looks up drivers
 * through DriverAssociations.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;
using DeviceExplorer;
using MultiDriverMenus;

namespace DeviceContextMenus
{
    /// <summary>
    /// Shared export, so the composition container hands out a single instance for all nodes.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Cognex.Designer.Devices.IDE.Properties.Resources), "_Add", null, CategorySet = "1New", OrderSet = 1)]
    internal class AddDeviceContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// Returns null in the one-category, one-driver case so the parent acts on its own. For
        /// example, tags Camera (one driver) and Scanner (two drivers) give two items: a direct add
        /// for Camera and a driver-choice submenu for Scanner. A tag with zero drivers gives no
        /// item.
        /// </summary>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            var deviceCatNode = (DeviceParameterNode) nodes.First();
            if (!HasSubItems(deviceCatNode))
            {
                return null;
            }
            var list = new List<IBaseNodeContextMenuEntry>();
            for (int i = 0; i < deviceCatNode.GetTags().Count; i++)
            {
                var key = deviceCatNode.GetTags()[i];
                var menuItemText = string.Format(Cognex.Designer.Devices.IDE.Properties.Resources._0Device, key);
                // Order follows the tag index. Only the single-driver item below uses this
                // metadata.
                var value = new SimpleContextMenuEntryMetadata(menuItemText) {
                    Category = Cognex.Designer.Devices.IDE.Properties.Resources.Categories.NewDeviceMenu,
                    Order = i
                };
                string[] drivers = DriverAssociations.GetDrivers(key);
                if (drivers.Length != 0)
                {
                    IBaseNodeContextMenuEntry baseNodeContextMenuEntry;
                    if (drivers.Length == 1)
                    {
                        // The connection is created inside the loop, so each delegate captures its
                        // own instance rather than the last one built.
                        DeviceConnection dConnection = new DeviceConnection();
                        dConnection.DeviceCategory = key;
                        dConnection.DriverName = drivers[0];
                        baseNodeContextMenuEntry = new DynamicBaseNodeContextMenuEntry(delegate
                        {
                            deviceCatNode.AddDevice(dConnection);
                        }, value, base.ModeProvider);
                    }
                    else
                    {
                        // With several drivers, the submenu asks which driver to use instead of
                        // adding a device straight away.
                        baseNodeContextMenuEntry = new MultiDriverMenuEntry(deviceCatNode, key, drivers, base.ModeProvider);
                    }

                    list.Add(baseNodeContextMenuEntry);
                }
            }
            return list;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            var deviceCatNode = (DeviceParameterNode) nodes.First();
            // Only a node with exactly one category gets its own "Add" label. With zero or several
            // tags, null is returned.
            if (deviceCatNode.GetTags().Count != 1)
            {
                return null;
            }
            var simpleContextMenuEntryMetadata = new SimpleContextMenuEntryMetadata(
                string.Format(Cognex.Designer.Devices.IDE.Properties.Resources.Add0Device, deviceCatNode.GetTags().First())) {
                Category = Cognex.Designer.Devices.IDE.Properties.Resources.Categories.NewDeviceMenu,
                Order = 1.0
            };
            return simpleContextMenuEntryMetadata;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            if (nodes.Count() != 1)
            {
                return false;
            }
            var deviceCatNode = nodes.First() as DeviceParameterNode;
            if (deviceCatNode == null)
            {
                return false;
            }
            // Some device categories have no drivers at all - offering them is pointless.
            return deviceCatNode.GetTags().Any(delegate(string category)
            {
                return DriverAssociations.GetDrivers(category).Any(
                    (string n) => DriverAssociations.GetConnectionOptions(category, n).SupportedConnectionOptions ==
                                  default(DriverConnectionOptions.ConnectOptions));
            });
        }

        public void Execute(IBaseNode[] nodes)
        {
            var deviceCatNode = (DeviceParameterNode) nodes.First();
            // When there are several choices they are offered through GetSubItems, so clicking the
            // parent does nothing.
            if (HasSubItems(deviceCatNode))
            {
                return;
            }

            var connection = new DeviceConnection();
            string category = deviceCatNode.GetTags()[0];
            connection.DeviceCategory = category;
            string[] drivers = DriverAssociations.GetDrivers(category);
            // HasSubItems returned false, so there is exactly one tag and it has exactly one
            // driver.
            connection.DriverName = drivers[0];
            deviceCatNode.AddDevice(connection);
        }

        private bool HasSubItems(DeviceParameterNode deviceCatNode)
        {
            // Returns false only for exactly one tag with exactly one driver. Zero tags or zero
            // drivers count as having sub-items, which keeps Execute from indexing empty
            // collections.
            if (deviceCatNode.GetTags().Count == 1 && DriverAssociations.GetDrivers(deviceCatNode.GetTags()[0]).Length == 1)
            {
                return false;
            }
            return true;
        }
    }
}
