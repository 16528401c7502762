/*
 * Builds a context-menu entry for one device category that connects a device through its category
 * node using one of the given driver names. The four-argument constructor stores the node,
 * category and names and chains to the importing constructor, which only passes the mode provider
 * to the base. The header is the category name. With exactly one driver, Execute connects with it
 * directly and no submenu is built; with more than one, GetSubItems builds one dynamic entry per
 * driver, each connecting with its own driver, and Execute does nothing; with none, nothing
 * connects.
 */
using System.Collections.Generic;
using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Devices.IDE.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry; // two classes of this name are built (117, 206); these entries take a mode provider

namespace DriverConnectionMenu
{
    internal partial class DriverConnectionContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        // The category node, the device category and the driver names that the category's Add entry
        // (AddDeviceMenuEntries/DeviceContextMenus.cs) hands this entry; a chosen driver connects through the node.
        private readonly DeviceCategoryNode ConnectionService;
        private readonly string DeviceCategory;
        private readonly string[] DriverNames;

        public DriverConnectionContextMenuEntry(DeviceCategoryNode categoryNode, string deviceCategory, string[] driverNames, Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider)
            : this(modeProvider)
        {
            this.ConnectionService = categoryNode;
            this.DeviceCategory = deviceCategory;
            this.DriverNames = driverNames;
        }

        /// <summary>
        /// Sets only the mode provider; the category fields stay null unless the four-argument
        /// constructor chains here.
        /// </summary>
        [System.Composition.ImportingConstructor]
        public DriverConnectionContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] baseNodes)
        {
            // One driver or none needs no submenu, since the single-driver case is handled in
            // Execute.
            if (DriverNames.Length <= 1) return null;
            List<IBaseNodeContextMenuEntry> subItems = new List<IBaseNodeContextMenuEntry>();
            foreach (string driver in DriverNames)
            {
                // A new connection object is made inside the loop for each driver, so each lambda
                // captures its own category and driver pair rather than sharing the last one.
                DeviceConnection deviceConnection = new DeviceConnection
                {
                    DeviceCategory = DeviceCategory,
                    DriverName = driver
                };
                // The anonymous wrapper only holds the delegate, and just its Execute is handed to
                // the dynamic entry.
                var action = new{
                    Execute= new System.Action<IBaseNode[]>((nodes) =>
		ConnectionService.Connect(deviceConnection))
                };
                ContextMenuEntryMetadata itemMetadata = new ContextMenuEntryMetadata()
                {
                    Header = string.Format(Resources.Using0, driver)
                };
                DynamicBaseNodeContextMenuEntry contextMenuEntry = new DynamicBaseNodeContextMenuEntry(action.Execute, itemMetadata, ModeProvider);
                subItems.Add(contextMenuEntry);
            }
            return subItems;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] baseNodes)
        {
            return new ContextMenuEntryMetadata()
            {
                Header = DeviceCategory
            };
        }

        public bool IsVisible(IBaseNode[] baseNodes)
        {
            // Visible for every selection; the node argument is not read.
            return true;
        }

        public void Execute(IBaseNode[] baseNodes)
        {
            // With several drivers the choice is made from the submenu instead, so this check
            // keeps Execute from picking one of them.
            if (DriverNames.Length == 1)
            {
                DeviceConnection deviceConnection = new DeviceConnection
                {
                    DeviceCategory = DeviceCategory,
                    DriverName = DriverNames[0]
                };
                ConnectionService.Connect(deviceConnection);
            }
        }
    }
}
