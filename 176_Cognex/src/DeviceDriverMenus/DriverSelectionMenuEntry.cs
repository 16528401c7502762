/*
 * Offers a context menu entry for a device category that opens the device parameter editor on a
 * new DeviceConnection for one of its drivers. It reads the Drivers and DeviceCategory members.
 * With several drivers, each submenu item builds a connection for its own driver. With exactly
 * one, Execute builds that connection directly.
 */
using DeviceDriverMenus;
using System;
using System.Collections.Generic;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.IDE.Internal;

namespace DeviceDriverMenus
{
    /// <summary>
    /// Context menu entry for a device category that offers the drivers available for it
    /// </summary>
    partial class DriverSelectionMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
        [System.Composition.ImportingConstructor]
        public DriverSelectionMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(params IBaseNode[] nodes)
        {
            // With zero or one driver there is no submenu. With one, Execute handles it; with
            // none, neither path does anything.
            if (Drivers.Length <= 1)
                return null;

            var items = new List<IBaseNodeContextMenuEntry>();
            foreach (var curdriver in Drivers)
            {
                // A new DeviceConnection is made on each pass, so each lambda captures a separate
                // object holding its own driver name.
                DeviceConnection part = new DeviceConnection();
                part.DeviceCategory = DeviceCategory;
                part.DriverName = curdriver;
                // The handler ignores the selected nodes and only passes on the prepared
                // connection.
                Action<IBaseNode[]> action = obj => DriverNode.EditDeviceParameters(part);
                var cmEntryMetaData = new SimpleContextMenuEntryMetadata(
                    string.Format(Resources.Using0, curdriver));
                var subMenuItem = new DynamicBaseNodeContextMenuEntry(action, cmEntryMetaData, ModeProvider);
                items.Add(subMenuItem);
            }
            
            return items;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(params IBaseNode[] nodes)
        {
            // The category name is the metadata text for this entry.
            return new SimpleContextMenuEntryMetadata(DeviceCategory);
        }

        public bool IsVisible(params IBaseNode[] nodes)
        {
            // The entry shows for any selection.
            return true;
        }

        public void Execute(params IBaseNode[] nodes)
        {
            // The entry acts only with exactly one driver. With more, the submenu items do the
            // work.
            if (Drivers.Length != 1)
                return;

            DeviceConnection connection = new DeviceConnection();
            connection.DeviceCategory = DeviceCategory;
            connection.DriverName = Drivers[0];

            DriverNode.EditDeviceParameters(connection);
        }
    }
}
