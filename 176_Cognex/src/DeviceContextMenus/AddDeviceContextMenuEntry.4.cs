/*
 * Supplies the "Add" entry of a device node's context menu, which adds a driver to that device
 * through its configuration dialog. When the node has exactly one category with exactly one
 * driver, the entry acts on its own and Execute opens the dialog directly. Otherwise GetSubItems
 * builds one submenu item per category. Each item is either a direct dialog action for a single
 * driver or a DriverMenuEntry for several. IsVisible offers the entry only when one device node is
 * selected and at least one driver may still be added. RequiresSubMenu is shared by GetSubItems
 * and Execute so both agree on which of the two modes applies.
 */
#region Using Directives

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using DeviceDriverMenus;
using DeviceNodes;

#endregion

namespace DeviceContextMenus
{
    /// <summary>
    /// Class used to create a submenu to add drivers
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), "_Add", null, OrderSet = 1, CategorySet = "1New"), Shared]
    internal class AddDeviceContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// The mode provider is kept by the base class and handed on as ModeProvider to every
        /// submenu entry built here.
        /// </summary>
        [ImportingConstructor]
        public AddDeviceContextMenuEntry(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }
        private readonly ITelemetryService _telemetryService = TelemetryServiceManager.GetInstance();

        /// <summary>
        /// Returns null when no submenu is needed, leaving the click to Execute; the cast and First
        /// throw unless the first node is a DeviceNode, which IsVisible checks before the entry is
        /// shown.
        /// </summary>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(params IBaseNode[] item)
        {
            DeviceNode device = (DeviceNode)item.First();

            if (!RequiresSubMenu(device))
                return null;

            List<IBaseNodeContextMenuEntry> subentries = new List<IBaseNodeContextMenuEntry>();

            // Categories without drivers, or whose single driver is already present, produce no
            // item, so the Order values of the remaining items may have gaps.
            for (int i = 0; i < device.GetCategories().Count; i++)
            {
                string category = device.GetCategories()[i];
                var metadata = new SimpleContextMenuEntryMetadata(string.Format(Resources._0Device, category));
                metadata.Category = "New";
                metadata.Order = i;

                string[] drivers = DriverAssociations.GetDrivers(category);

                if (drivers.Length > 0)
                {
                    if (drivers.Count() == 1)
                    {
                        Type driverType = DriverAssociations.GetDriverType(category, drivers[0]); // we need to find if this driver can be added to the device
                        DriverConnectionOptions options = DriverAssociations.GetConnectionOptions(category, drivers[0]); // based on the connection options.

                        // A SingleInstance driver is skipped when a child DeviceServiceHelper
                        // already has a subject of exactly that driver type, so the whole category
                        // disappears from the submenu.
                        if (options.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.SingleInstance && device.Children.OfType<DeviceServices.DeviceServiceHelper>().FirstOrDefault(d => d.GetSubject().GetType() == driverType) != null)
                            continue;

                        // A new connection is created per iteration, so each lambda captures its
                        // own category and driver rather than the last one in the loop.
                        DeviceConnection connection = new DeviceConnection();
                        connection.DeviceCategory = category;
                        connection.DriverName = drivers[0];

                        subentries.Add(new DynamicBaseNodeContextMenuEntry((obj) => device.ShowConfigurationDialog(connection), metadata, this.ModeProvider));
                    }
                    else
                    {
                        // With several drivers the choice is delegated to DriverMenuEntry; no
                        // SingleInstance filtering happens in this class for that case.
                        subentries.Add(new DriverMenuEntry(device, category, drivers, this.ModeProvider));
                    }
                }
            }

            return subentries;
        }

        /// <summary>
        /// Only a device with exactly one category gets its own caption, "Add {0} Device" with
        /// Order 1, even if that category has several drivers; any other count returns null.
        /// </summary>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] item)
        {
            DeviceNode device = (DeviceNode)item.First();

            if (device.GetCategories().Count == 1)
            {
                var metadata = new SimpleContextMenuEntryMetadata(string.Format(Resources.Add0Device, device.GetCategories().First()));
                metadata.Category = "New";
                metadata.Order = 1;
                return metadata;
            }
            return null;
        }

        public bool IsVisible(params IBaseNode[] item)
        {
            // Multi-selection or an empty selection hides the entry, which is what lets
            // GetSubItems and Execute take the first node without checking.
            if (item.Count() != 1)
                return false;

            DeviceNode device = item.First() as DeviceNode;

            if (device == null)
                return false;

            for (int i = 0; i < device.GetCategories().Count; i++)
            {
                var category = device.GetCategories()[i];

                string[] drivers = DriverAssociations.GetDrivers(category);

                foreach (var driver in drivers)
                {
                    DriverConnectionOptions options = DriverAssociations.GetConnectionOptions(device.GetCategories()[i], driver);

                    // A driver with option None can always be added, so it shows the entry without
                    // looking at existing children.
                    if (options.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.None)
                    {
                        return true;
                    }

                    // The driver type is needed to compare against the subject types of the
                    // device's existing service children.
                    Type driverType = DriverAssociations.GetDriverType(category, driver);

                    // This Driver can only be added once, so make sure we havent already added the same driver
                    if (options.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.SingleInstance && device.Children.OfType<DeviceServices.DeviceServiceHelper>().FirstOrDefault(d => d.GetSubject().GetType() == driverType) == null)
                    {
                        return true;
                    }
                }
            }
            // Reached when there are no categories, no drivers, or every SingleInstance driver is
            // already present; a driver whose option is neither None nor SingleInstance never
            // makes the entry visible by itself.
            return false;
        }

        public void Execute(params IBaseNode[] items)
        {
            DeviceNode device = (DeviceNode)items.First();

            // In submenu mode the click on the parent entry does nothing; the sub-items do the
            // work.
            if (RequiresSubMenu(device))
            {
                return;
            }

            // Here RequiresSubMenu has guaranteed one category with one driver, so both [0]
            // indexes are in range.
            DeviceConnection connection = new DeviceConnection();
            connection.DeviceCategory = device.GetCategories()[0];
            connection.DriverName = DriverAssociations.GetDrivers(device.GetCategories()[0])[0];

            device.ShowConfigurationDialog(connection);
        }

        private bool RequiresSubMenu(DeviceNode device)
        {
            // True unless there is exactly one category with exactly one driver; with zero
            // categories the first test short-circuits, so the [0] index is never reached.
            return device.GetCategories().Count != 1 || DriverAssociations.GetDrivers(device.GetCategories()[0]).Length != 1;
        }

    }
}
