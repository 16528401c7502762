/*
 * Adds two explorer context menu entries for devices: one that connects new devices under a device
 * category node, and one that removes a device node. Both look up their behaviour in
 * DriverAssociations, which maps a category name to driver names and maps each driver to
 * connection options and a device type. The add entry connects directly when the category has
 * exactly one device name with exactly one driver, and otherwise offers one sub-item per device
 * name. The remove entry is shown only when the selected device's disconnection options allow it.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry; // two classes of this name are built (117, 206); these entries take a mode provider
using DriverConnectionMenu;

namespace AddDeviceMenuEntries
{
    /// <summary>
    /// Exported as a shared instance, so one object serves every menu request; the shown members
    /// keep no fields and recompute everything from the selected nodes.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_Add", null, OrderSet = 1, CategorySet = "1New")]
    internal class AddDeviceContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public AddDeviceContextMenuEntry(IDevEnvModeProvider modeProvider)
          : base(modeProvider)
        {
        }

        /// <summary>
        /// Returns null when the category has a single device name with a single driver, so the
        /// entry acts as a plain command run by Execute. Otherwise a device name with no drivers is
        /// skipped, a name with one driver yields a direct connect item, and a name with several
        /// drivers yields a nested DriverConnectionContextMenuEntry.
        /// </summary>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // Relies on IsVisible having checked the selection, because a first node that is not a
            // category makes this cast throw.
            DeviceCategoryNode parent = (DeviceCategoryNode)selectedNodes.First<IBaseNode>();
            if (!this.Enabled(parent))
                return (IEnumerable<IBaseNodeContextMenuEntry>)null;
            List<IBaseNodeContextMenuEntry> Entries = new List<IBaseNodeContextMenuEntry>();
            // GetDeviceNames is called again on each pass, so the list is expected to stay
            // unchanged while the loop runs.
            for (int index = 0; index < parent.GetDeviceNames().Count; ++index)
            {
                string DevicePath = parent.GetDeviceNames()[index];
                string header = string.Format(Resources._0Device, (object)DevicePath);
                // The index sets the sort order, so items follow the category's device name order;
                // this metadata is only used in the single-driver branch.
                ContextMenuEntryMetadata MenuEntryMetadata = new ContextMenuEntryMetadata()
                {
                    Header = header,
                    Category = Resources.Categories.NewDeviceMenu,
                    Order = (double)index
                };
                string[] drivers = DriverAssociations.GetDrivers(DevicePath);
                if (drivers.Length != 0)
                {
                    IBaseNodeContextMenuEntry baseNodeContextMenuEntry;
                    if (drivers.Length == 1)
                    {
                        DriverConnectionOptions connectionOptions = DriverAssociations.GetConnectionOptions(DevicePath, drivers[0]);
                        System.Type existingDeviceNodeType = DriverAssociations.GetDriverType(DevicePath, drivers[0]);
                        // A Singleton driver gets no item once a child DeviceNode already holds a
                        // device of that driver's type, so this menu never offers a second device
                        // of that type.
                        if (connectionOptions.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.Singleton && parent.Children.FirstOrDefault<IBaseNode>((Func<IBaseNode, bool>)(c => c is DeviceNode && ((DeviceNode)c).Device.GetType() == existingDeviceNodeType)) != null)
                            continue;
                        // Declared inside the loop, so each lambda captures its own connection
                        // info rather than the last iteration's.
                        DeviceConnection deviceConnectionInfo = new DeviceConnection()
                        {
                            DeviceCategory = DevicePath,
                            DriverName = drivers[0]
                        };
                        baseNodeContextMenuEntry = (IBaseNodeContextMenuEntry)new DynamicBaseNodeContextMenuEntry(new Action<IBaseNode[]>(nodes => parent.Connect(deviceConnectionInfo)), MenuEntryMetadata, this.ModeProvider);
                    }
                    else
                        baseNodeContextMenuEntry = (IBaseNodeContextMenuEntry)new DriverConnectionContextMenuEntry(parent, DevicePath, drivers, this.ModeProvider);
                    Entries.Add(baseNodeContextMenuEntry);
                }
            }
            return (IEnumerable<IBaseNodeContextMenuEntry>)Entries;
        }

        /// <summary>
        /// Supplies a header naming the device only when the category has exactly one device name.
        /// This happens even when that name has several drivers, in which case GetSubItems still
        /// supplies the sub-items.
        /// </summary>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            DeviceCategoryNode devicesNode = (DeviceCategoryNode)selectedNodes.First<IBaseNode>();
            return devicesNode.GetDeviceNames().Count == 1 ? new ContextMenuEntryMetadata()
            {
                Header = string.Format(Resources.Add0Device, (object)devicesNode.GetDeviceNames().First<string>()),
                Category = Resources.Categories.NewDeviceMenu,
                Order = 1.0
            } : (ContextMenuEntryMetadata)null;
        }

        /// <summary>
        /// Visible only for a single selected category node with at least one driver that can still
        /// connect. That is a driver supporting All, or a Singleton driver whose device type is not
        /// yet among the category's DeviceNode children. Example: one name with one Singleton
        /// driver that is already connected returns false and hides the entry.
        /// </summary>
        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes.Count<IBaseNode>() != 1)
                return false;
            DeviceCategoryNode parent = selectedNodes.First<IBaseNode>() as DeviceCategoryNode;
            if (parent == null)
                return false;
            for (int index = 0; index < parent.GetDeviceNames().Count; ++index)
            {
                string DevicePath = parent.GetDeviceNames()[index];
                string[] drivers = DriverAssociations.GetDrivers(DevicePath);
                for (int driverIndex = 0; driverIndex < drivers.Length; ++driverIndex)
                {
                    string driver = drivers[driverIndex];
                    DriverConnectionOptions connectionOptions = DriverAssociations.GetConnectionOptions(DevicePath, driver);
                    // A driver reporting All ends the search at once, without looking at the
                    // existing children.
                    if (connectionOptions.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.All)
                        return true;
                    System.Type existingDeviceNodeType = DriverAssociations.GetDriverType(DevicePath, driver);
                    if (connectionOptions.SupportedConnectionOptions == DriverConnectionOptions.ConnectOptions.Singleton && parent.Children.FirstOrDefault<IBaseNode>((Func<IBaseNode, bool>)(c => c is DeviceNode && ((DeviceNode)c).Device.GetType() == existingDeviceNodeType)) == null)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True unless the category has exactly one device name with exactly one driver. True means
        /// the entry opens sub-items, and false means Execute connects directly. Example: one name
        /// with two drivers gives true; one name with one driver gives false.
        /// </summary>
        private bool Enabled(DeviceCategoryNode parent) => parent.GetDeviceNames().Count != 1 || DriverAssociations.GetDrivers(parent.GetDeviceNames()[0]).Length != 1;

        /// <summary>
        /// Does nothing when sub-items are offered; otherwise it connects the category's only
        /// device name with its only driver.
        /// </summary>
        public void Execute(IBaseNode[] selectedNodes)
        {
            DeviceCategoryNode parent = (DeviceCategoryNode)selectedNodes.First<IBaseNode>();
            if (this.Enabled(parent))
                return;
            string DevicePath = parent.GetDeviceNames()[0];
            DeviceConnection deviceConnectionInfo = new DeviceConnection();
            deviceConnectionInfo.DeviceCategory = DevicePath;
            deviceConnectionInfo.DriverName = ((IEnumerable<string>)DriverAssociations.GetDrivers(DevicePath)).First<string>();
            parent.Connect(deviceConnectionInfo);
        }
    }
}

namespace RemoveDeviceMenuEntries
{
    /// <summary>
    /// Has no sub-items and no header of its own, so Execute is the whole action.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), "_Remove", null, OrderSet = 1, CategorySet = "0Custom")]
    [Shared]
    internal class RemoveDeviceContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public RemoveDeviceContextMenuEntry(IDevEnvModeProvider modeProvider)
          : base(modeProvider)
        {
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes) => (IEnumerable<IBaseNodeContextMenuEntry>)null;

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes) => (ContextMenuEntryMetadata)null;

        /// <summary>
        /// Requires exactly one selected DeviceNode whose subject is a DeviceStatusMonitor with a
        /// device attached. The device's runtime type then selects its driver's connection options.
        /// </summary>
        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            if (selectedNodes.Count<IBaseNode>() != 1)
                return false;
            DeviceNode selectedNode = selectedNodes.First<IBaseNode>() as DeviceNode;
            if (selectedNode == null)
                return false;
            if (!(selectedNode.Subject is DeviceStatusMonitor subject))
                return false;
            if (subject.Device == null)
                return false;
            IDevice device = (IDevice)subject.Device;
            DriverConnectionOptions connectionOptions = (DriverConnectionOptions)DriverAssociations.GetConnectionOptions(device.GetType());
            // Disconnected means the device may be removed only while it is not connected.
            if (connectionOptions.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.Disconnected)
                return !device.IsConnected;
            // Any remaining option except None allows removal whether or not the device is
            // connected.
            return connectionOptions.SupportedDisconnectionOptions != DriverConnectionOptions.DisconnectOptions.None;
        }

        /// <summary>
        /// Disconnects every selected node, casting each one to DeviceNode; IsVisible limits the
        /// selection to one such node.
        /// </summary>
        public void Execute(IBaseNode[] selectedNodes)
        {
            foreach (IBaseNode selectedNode in selectedNodes)
                ((DeviceNode)selectedNode).Disconnect();
        }
    }
}
