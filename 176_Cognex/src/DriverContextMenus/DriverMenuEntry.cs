/*
 * Builds the nested submenu for one device category with several drivers, created by the Add
 * entry's GetSubItems from the explorer node, the category and the driver names. Each sub-entry
 * opens the node's device configuration with a DeviceConnection for one driver, and Execute acts
 * only when exactly one driver was given.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceExplorer2;

namespace DriverContextMenus
{
    internal class DriverMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        private readonly string[] driverNames;
        private readonly string deviceCategory;
        private readonly DeviceExplorerNode node;

        public DriverMenuEntry(DeviceExplorerNode n, string category, string[] drivers, IDevEnvModeProvider d) : base(d)
        {
            node = n;
            driverNames = drivers;
            deviceCategory = category;
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // One driver or none gives no submenu, and Execute covers the single-driver case
            // instead.
            if (driverNames.Length <= 1) return null;
            var retval = new List<IBaseNodeContextMenuEntry>();
            foreach (var d in driverNames)
            {
                // This is declared inside the loop so each action captures its own driver; with
                // drivers X and Y, the two entries open X and Y respectively.
                var info = new DeviceConnection()
                {
                    DeviceCategory = deviceCategory,
                    DriverName = d
                };
                
                Action<IBaseNode[]> action = a => node.EditDeviceConfiguration(info);

                var metaData = new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, d));
                var baseNodeContextMenuEntry = new DynamicBaseNodeContextMenuEntry(action, metaData, ModeProvider);
                retval.Add(baseNodeContextMenuEntry);
            }
            return retval;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            // The label is the bare category name, with no order or category set.
            var retval = new SimpleContextMenuEntryMetadata(deviceCategory);
            return retval;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Always visible, because the parent skips categories that have no drivers before
            // creating this entry.
            return true;
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            if (driverNames.Length != 1) return;
            var info = new DeviceConnection();
            info.DeviceCategory = deviceCategory;
            info.DriverName = driverNames[0];
            node.EditDeviceConfiguration(info);
        }
    }
}
