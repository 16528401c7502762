/*
 * Offers a submenu for choosing which driver to use when adding a device of one category to a
 * device node. The category, the target node and the driver names are held in fields. Each
 * sub-item captures its own DeviceConnection and calls AddDevice on the node when clicked. Execute
 * adds a device directly only when exactly one driver is known, so the parent and its sub-items do
 * not both act.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.UI.Utils;
using DeviceExplorer;
using DeviceContextMenus;

namespace MultiDriverMenus
{
    internal partial class MultiDriverMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public MultiDriverMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // With one driver or none, no submenu is produced, and Execute handles the
            // single-driver case.
            string[] drivers = driverNames;
            if (drivers.Length <= 1)
            {
                return null;
            }
            var list = new List<IBaseNodeContextMenuEntry>();
            string[] array = drivers;
            foreach (string driverName in array)
            {
                // A new connection is made per iteration, so each delegate adds the device with
                // its own driver name.
                DeviceConnection dConnection = new DeviceConnection();
                dConnection.DeviceCategory = deviceCategory;
                dConnection.DriverName = driverName;
                Action<IBaseNode[]> contextMenuAction = delegate { deviceCatNode.AddDevice(dConnection);};
                var simpleMenuEntryMetadata = new SimpleContextMenuEntryMetadata(
                    string.Format(Cognex.Designer.Devices.IDE.Properties.Resources.Using0, driverName));
                var item = new DynamicBaseNodeContextMenuEntry(contextMenuAction, simpleMenuEntryMetadata, base.ModeProvider);
                list.Add(item);
            }
            return list;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            // The entry's label is just the category name, since a separate entry is created for
            // each category.
            return new SimpleContextMenuEntryMetadata(deviceCategory);
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            return true;
        }

        public void Execute(IBaseNode[] nodes)
        {
            var connection = new DeviceConnection();
            connection.DeviceCategory = deviceCategory;
            // With several drivers, clicking the parent adds nothing, because the choice is made
            // through the sub-items.
            if (driverNames.Length == 1)
            {
                connection.DriverName = driverNames[0];
                deviceCatNode.AddDevice(connection);
            }
        }
    }
}
