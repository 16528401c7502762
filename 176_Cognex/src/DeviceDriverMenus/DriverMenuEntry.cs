/*
 * Builds a context menu entry for one device category that opens the device node's configuration
 * dialog with a DeviceConnection for that category and a driver. With several drivers, GetSubItems
 * offers one sub-entry per driver. With exactly one, Execute opens the dialog directly. With none,
 * no dialog opens.
 */
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Editor.Modes;
using DeviceNodes;
using System;
using System.Collections.Generic;

namespace DeviceDriverMenus
{
    /// <summary>
    /// Context menu entry for selecting different drivers that connect to the same device category.
    /// </summary>
    class DriverMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        private readonly DeviceNode manager;
        private readonly string deviceCategory;
        /// <summary>
        /// Must not be null, since both GetSubItems and Execute read its Length.
        /// </summary>
        private readonly string[] driverNames;

        public DriverMenuEntry(DeviceNode manager, string deviceCategory, string[] driverNames, IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this.manager = manager;
            this.deviceCategory = deviceCategory;
            this.driverNames = driverNames;
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] objects)
        {
            // Zero or one driver gives no submenu, because Execute handles the single-driver case.
            if (this.driverNames.Length <= 1)
                return null;

            var list = new List<IBaseNodeContextMenuEntry>();

            foreach (var driverName in this.driverNames)
            {
                // Created inside the loop so each lambda captures its own descriptor. If it were
                // moved outside, every sub-entry would open the last driver.
                var descriptor = new DeviceConnection();
                descriptor.DeviceCategory = this.deviceCategory;
                descriptor.DriverName = driverName;

                // The nodes passed in are ignored and only the captured descriptor is used.
                Action<IBaseNode[]> selectionChangedAction = obj => manager.ShowConfigurationDialog(descriptor);

                var action = new Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry(
                    selectionChangedAction, new SimpleContextMenuEntryMetadata(string.Format(Cognex.Designer.Devices.IDE.Properties.Resources.Using0, driverName)),
                    this.ModeProvider);

                list.Add(action);
            }
            return list;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] objects)
        {
            return new SimpleContextMenuEntryMetadata(this.deviceCategory);
        }

        public bool IsVisible(IBaseNode[] objects)
        {
            return true;
        }

        public void Execute(IBaseNode[] objects)
        {
            DeviceConnection descriptor;
            // With two or more drivers the choice is left to the sub-entries, so nothing happens
            // here.
            if (this.driverNames.Length == 1)
            {
                descriptor = new DeviceConnection();
                descriptor.DriverName = this.driverNames[0];
                descriptor.DeviceCategory = this.deviceCategory;

                this.manager.ShowConfigurationDialog(descriptor);
            }
        }
    }
}
