/*
 * Offers a device category as an explorer context-menu entry whose label is the category name, and
 * configures a device connection for the chosen driver. With several driver names, GetSubItems
 * yields one sub-entry per driver and Execute does nothing. With exactly one, no sub-entries exist
 * and Execute configures that driver directly. With none, neither path acts.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Editor.Modes;
using DeviceExplorerNodes;

namespace DriverContextMenus
{
    internal class DriverContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        private readonly DeviceExplorerNode explorerNode;
        private readonly string category;
        private readonly string[] driverNames;

        public DriverContextMenuEntry(DeviceExplorerNode editorSession,
            string category, string[] driverNames, IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this.explorerNode = editorSession;
            this.category = category;
            this.driverNames = driverNames;
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // Returning null for zero or one driver leaves the entry without a submenu, so a
            // single driver is handled by Execute instead.
            if (this.driverNames.Length <= 1)
                return null;

            List<IBaseNodeContextMenuEntry> items = new List<IBaseNodeContextMenuEntry>();
            foreach (var driverName in this.driverNames)
            {
                // A fresh connection is built inside each iteration, so every lambda captures its
                // own object: with drivers "A" and "B", the second entry configures "B", not "A".
                DeviceConnection connection = new DeviceConnection();
                connection.DeviceCategory = category;
                connection.DriverName = driverName;
                Action<IBaseNode[]> doAction = _ => explorerNode.ConfigureDeviceConnection(connection);
                var metadata = new Cognex.Designer.IDE.Explorer.ContextMenu.SimpleContextMenuEntryMetadata(
                  string.Format(Cognex.Designer.Devices.IDE.Properties.Resources.Using0, driverName));
                var entry = new Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry(
                  doAction, metadata, ModeProvider);
                items.Add(entry);
            }

            return items;
        }

        public Cognex.Designer.IDE.Explorer.ContextMenu.ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return new Cognex.Designer.IDE.Explorer.ContextMenu.SimpleContextMenuEntryMetadata(category);
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            return true;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Only the single-driver case acts here; for several drivers the sub-entries carry the
            // action.
            if (driverNames.Length == 1)
            {
                DeviceConnection connection = new DeviceConnection();
                connection.DeviceCategory = category;
                connection.DriverName = driverNames[0];
                explorerNode.ConfigureDeviceConnection(connection);
            }
        }
    }
}
