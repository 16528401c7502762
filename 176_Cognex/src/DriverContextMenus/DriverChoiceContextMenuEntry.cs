/*
 * Provides the nested menu entry for a device category that has several drivers, labelled with the
 * category name and always visible. GetSubItems makes one item per driver, and each item calls
 * EditDeviceParameters on DeviceCatNode with that category and driver. Execute instead opens the
 * editor directly, but only when exactly one driver is held.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Collections.Generic;

#pragma warning disable 1591

namespace DriverContextMenus
{
    internal partial class DriverChoiceContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public DriverChoiceContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // Zero or one driver yields no submenu; the single-driver case is handled by Execute.
            if (drivers.Length <= 1)
            {
                return null;
            }
            var entries = new List<IBaseNodeContextMenuEntry>();
            foreach (var driver in drivers)
            {
                // Declared per iteration, so each item's lambda edits with its own driver.
                var dConnection = new DeviceConnection { DeviceCategory = deviceCategory, DriverName = driver };
                var cb = new DynamicBaseNodeContextMenuEntry(obj => DeviceCatNode.EditDeviceParameters(dConnection),
                    new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, driver)), ModeProvider);
                entries.Add(cb);
            }
            return entries;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return new SimpleContextMenuEntryMetadata(deviceCategory);
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            return true;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Does nothing unless exactly one driver is held, matching the case where GetSubItems
            // returns null.
            if (drivers.Length == 1)
            {
                var deviceConnection = new DeviceConnection { DeviceCategory = deviceCategory, DriverName = drivers[0] };
                DeviceCatNode.EditDeviceParameters(deviceConnection);
            }
        }
    }
}
