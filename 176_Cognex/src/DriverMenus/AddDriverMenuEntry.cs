/*
 * Adds an Add entry to a single device node that has no device instance yet, so the user can pick
 * a driver for it. When the address's device category maps to more than one driver, GetSubItems
 * builds one submenu item per driver. Each item is labelled with the Using0 resource format and,
 * when clicked, sets the node's device address to that driver name. With one driver or none, no
 * submenu is built, and Execute instead asks the node to load its driver names. Both paths depend
 * on the status monitor's address and split their cases on the same driver count.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceExplorer2;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry; // two classes of this name are built (117, 206); these entries take a mode provider

namespace DriverMenus
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Add), null, CategorySet = "0Custom", OrderSet = 1d)]
    class AddDriverMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public AddDriverMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // A submenu is built only for a single selected device node, and null means no
            // submenu.
            if (nodes.Count() != 1)
            {
                return null;
            }

            DeviceNode deviceNode = nodes.First() as DeviceNode;

            if (deviceNode == null)
            {
                return null;
            }

            // Unlike IsVisible, this uses a direct cast and assumes the subject is a status
            // monitor.
            DeviceStatusMonitor attributes = (DeviceStatusMonitor)deviceNode.Subject;

            // The device category comes from the address, so without an address there is no driver
            // list to offer.
            if (attributes.Address == null)
            {
                return null;
            }

            string[] concreteDrivers = DriverAssociations.GetDrivers(attributes.Address.DeviceCategory);

            // With one driver or none there is nothing to choose, so the click falls to Execute.
            // For example, three drivers give three subitems.
            if (concreteDrivers.Length <= 1)
            {
                return null;
            }

            List<IBaseNodeContextMenuEntry> baseNodeContextMenuEntryList = new List<IBaseNodeContextMenuEntry>();

            for (int i = concreteDrivers.GetLowerBound(0); i <= concreteDrivers.GetUpperBound(0); i++)
            {
                // The driver name is copied into a loop-local variable so each lambda captures its
                // own value. The lambda ignores its node argument and acts on the deviceNode
                // captured from the selection.
                string connectionType = concreteDrivers[i];

                Action<IBaseNode[]> addCameraAction = node =>
                {
                    deviceNode.SetDeviceAddress(connectionType);
                };

                var meta = new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, connectionType));
                // Each subitem has its own action and label but shares this entry's mode provider.
                var cameraEntry = new DynamicBaseNodeContextMenuEntry(addCameraAction, meta, ModeProvider);
                baseNodeContextMenuEntryList.Add(cameraEntry);
            }

            return baseNodeContextMenuEntryList;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            var count = nodes.Count();
            if (count != 1)
            {
                return false;
            }

            var deviceNode = nodes.First() as DeviceNode;
            if (deviceNode == null)
            {
                return false;
            }

            var attributes = deviceNode.Subject as DeviceStatusMonitor;
            if (attributes == null)
            {
                return false;
            }
            // The entry shows only while no device instance is loaded: a null device returns true
            // and a loaded one returns false.
            var device = attributes.Device;
            if (device == null)
            {
                return true;
            }

            return false;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // This assumes the selection holds one DeviceNode, as IsVisible requires.
            DeviceNode deviceNode = (DeviceNode)nodes.First();

            // This is the same driver count test as GetSubItems, so the click acts only when no
            // submenu was offered. Without an address there is nothing to load.
            var address = ((DeviceStatusMonitor)deviceNode.Subject).Address;
            if (address != null && DriverAssociations.GetDrivers(address.DeviceCategory).Length <= 1)
            {
                deviceNode.LoadDriverNames();
            }
        }
    }
}
