/*
 * Adds an Add item to the context menu of a device explorer node whose child node names are device
 * categories, using DriverAssociations to find each category's drivers. IsVisible shows the item
 * while some category still has a driver that can be added. When there is one category with one
 * driver, the label and Execute act directly. Otherwise GetSubItems builds a submenu, nesting a
 * DriverMenuEntry for categories with several drivers. Every path ends in EditDeviceConfiguration
 * on the selected node with a DeviceConnection.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceExplorer2;
using DriverContextMenus;

namespace DeviceContextMenus
{
    /// <summary>
    /// Shared makes the composition container reuse one instance, so the entry keeps no
    /// per-selection state and every method takes the selection as an argument.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Add), null, OrderSet = 1, CategorySet = Category1.New)]
    internal class AddDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        private readonly ITelemetryService telemetryService;
        
        [ImportingConstructor]
        public AddDeviceMenuEntry(IDevEnvModeProvider d) : base(d)
        {
            telemetryService = TelemetryServiceManager.GetInstance();
        }
        
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // The cast is unchecked, so this relies on IsVisible having already limited the
            // selection to a single DeviceExplorerNode.
            var node = (DeviceExplorerNode)selectedNodes.First();
            // Null here pairs with Execute: in the single-category, single-driver case the top
            // entry acts directly instead of opening a submenu.
            if (!HasSubItems(node)) return null;

            var retval = new List<IBaseNodeContextMenuEntry>();
            for (var i = 0; i < node.GetChildNodeNames().Count; i++)
            {
                var category = node.GetChildNodeNames()[i];
                var metaData = new SimpleContextMenuEntryMetadata(string.Format(Resources._0Device, category));
                metaData.Category = Category1.New;
                // Order is the category's index, set before any skip, so skipped categories leave
                // gaps; with categories A, B and C and B skipped, the orders are 0 and 2.
                metaData.Order = i;
                var drivers = DriverAssociations.GetDrivers(category);
                if (drivers.Length == 0) continue;
                // Only single-driver categories get the one-instance check here; a category with
                // several drivers is handed to DriverMenuEntry without it.
                if (drivers.Length == 1)
                {
                    var connectionOptions = DriverAssociations.GetConnectionOptions(category, drivers[0]);
                    var driverType = DriverAssociations.GetDriverType(category, drivers[0]);
                    //Don't allow the creation of a second single-instance device.
                    if (connectionOptions.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.SupportsOneInstanceOnly &&
                        node.Children.FirstOrDefault(x => x is DeviceExplorer.DeviceExplorerNode && ((DeviceExplorer.DeviceExplorerNode)x).GetDevice().GetType() == driverType) != null)
                        continue;

                    // This is created fresh in each iteration, so each lambda captures its own
                    // category and driver rather than the values from the last pass.
                    var info = new DeviceConnection                            
                               {
                                   DeviceCategory = category,
                                   DriverName = drivers[0]
                               };                        
                    var baseNodeContextMenuEntry = new DynamicBaseNodeContextMenuEntry(a => node.EditDeviceConfiguration(info), metaData, ModeProvider);
                    retval.Add(baseNodeContextMenuEntry);
                }                    
                else
                {
                    var entry = new DriverMenuEntry(node, category, drivers, ModeProvider);
                    retval.Add(entry);
                }
            }                
            return retval;       
        }
                               
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            var selectedNode = (DeviceExplorerNode)selectedNodes.First();
            // A label is produced only when there is exactly one category, and it is formatted
            // from that category's name.
            if (selectedNode.GetChildNodeNames().Count != 1) return null;

            var retval = new SimpleContextMenuEntryMetadata(string.Format(Resources.Add0Device, selectedNode.GetChildNodeNames().First()));
            retval.Category = Category1.New;
            retval.Order = 1;
            return retval;
        }
        
        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes.Count() != 1) return false;
            var node = selectedNodes.First() as DeviceExplorerNode;
            if (node == null) return false;
            for (var i = 0; i < node.GetChildNodeNames().Count; i++)
            {
                var category = node.GetChildNodeNames()[i];
                var drivers = DriverAssociations.GetDrivers(category);
                foreach (var driver in drivers)
                {
                    var connectionOptions = DriverAssociations.GetConnectionOptions(category, driver);
                    // A driver with the default connection options makes the entry visible at
                    // once, before its type is looked up.
                    if (connectionOptions.SupportedConnectionOptions == default(DriverConnectionOptions.ConnectOptions))
                        return true;
                    var driverType = DriverAssociations.GetDriverType(category, driver);
                    // Other options that are not one-instance-only are passed over, so such a
                    // driver alone does not make the entry visible.
                    if (connectionOptions.SupportedConnectionOptions != DriverConnectionOptions.ConnectOptions.SupportsOneInstanceOnly)
                        continue;
                    //Don't allow the creation of a second single-instance device.
                    if (node.Children.FirstOrDefault(x => x is DeviceExplorer.DeviceExplorerNode && ((DeviceExplorer.DeviceExplorerNode)x).GetDevice().GetType() == driverType) != null)
                        continue;
                    return true;
                }
            }               
            return false;
        }
       
        public void Execute(IBaseNode[] selectedNodes)
        {
            var selectedDevicesNode = (DeviceExplorerNode)selectedNodes.First();
            // This acts only in the single-category, single-driver case; otherwise the submenu
            // from GetSubItems handles the choice.
            if (HasSubItems(selectedDevicesNode)) return;          
            var selectedCategory = selectedDevicesNode.GetChildNodeNames()[0];
            var driverNames = DriverAssociations.GetDrivers(selectedCategory);
            var info = new DeviceConnection();
            info.DeviceCategory = selectedCategory;
            info.DriverName = driverNames[0];
            selectedDevicesNode.EditDeviceConfiguration(info);                   
        }

        /// <summary>
        /// Returns false only for exactly one category with exactly one driver; zero categories, or
        /// one category with zero or several drivers, give true.
        /// </summary>
        private bool HasSubItems(DeviceExplorerNode node)
        {
            if (node.GetChildNodeNames().Count == 1 && DriverAssociations.GetDrivers(node.GetChildNodeNames()[0]).Length == 1)
            {
                return false;
            }

            return true;
        }
    }

}
