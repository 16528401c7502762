using System;
using System.Collections.Generic;
using System.Linq;
using System.Composition;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceExplorer;
using DynamicBaseNodeContextMenuEntry = Cognex.Designer.IDE.Explorer.Internal.MenuItems.DynamicBaseNodeContextMenuEntry; // two classes of this name are built (117, 206); these entries take a mode provider

namespace AddDriverMenu
{
   /// <summary>Menu class for choosing the driver connection of a device node.</summary>
   [Shared]
   [ExportContextMenuEntry(typeof(Resources), "_Add", null, OrderSet = 1.0, CategorySet = "0Custom")]
   class AddDriverMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
   {
       [System.Composition.ImportingConstructor]
       public AddDriverMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
      public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
      {
         // works for single node only
         if (nodes.Count() != 1) return null;
         // A null here hides this entry's sub menu for nodes that are not devices.
         DeviceNode deviceNode = nodes.First() as DeviceNode; // put this type checking here, because it determines menu visibility
         if (deviceNode == null) return null;

         // A direct cast throws if the subject is not a DeviceStatusMonitor, unlike the checked
         // cast in IsVisible.
         DeviceStatusMonitor monitor = (DeviceStatusMonitor)deviceNode.Subject;
         if (monitor.Address == null) return null; // not a device item or not connected

         // The driver list is looked up again on each opening rather than stored, because this
         // shared instance must hold no state.
         string[] drivers = DriverAssociations.GetDrivers(monitor.Address.DeviceCategory);
         if (drivers.Length <= 1) return null; // only one connection driver - no need for a sub menu

         // need more than 1 device driver type to make it worth showing the extra menu level
         List<IBaseNodeContextMenuEntry> menuItems = new List<IBaseNodeContextMenuEntry>();
         for (int i = drivers.GetLowerBound(0); i <= drivers.GetUpperBound(0); i++)
         {
            // The copy into a local gives each closure its own driver name, so every sub entry
            // configures its own driver.
            string connectionType = drivers[i];
            // The captured deviceNode is the one chosen when the menu opened, not the nodes handed
            // in on click.
            var execution = new Action<IBaseNode[]>(node => deviceNode.ConfigureParameters(connectionType));
            var metadata = new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, connectionType));
            var entry = new DynamicBaseNodeContextMenuEntry(execution, metadata, ModeProvider);
            menuItems.Add(entry);
         }
         return menuItems;
      }

      public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes) { return null; }

      public bool IsVisible(IBaseNode[] nodes)
      {
         // exactly one node must be there
         if (nodes.Count() != 1) return false;

         // use this only for device item
         DeviceNode deviceNode =  nodes.First() as DeviceNode;
         // Any non-device node hides the entry.
         if (deviceNode == null) return false; // not a device item
         DeviceStatusMonitor monitor = deviceNode.Subject as DeviceStatusMonitor;
         if (monitor == null) return false;

         // only if no device is there yet
         return monitor.Device == null;
      }

      public void Execute(IBaseNode[] nodes)
      {
         // Only the first node is used; IsVisible makes sure there is exactly one.
         DeviceNode deviceNode = (DeviceNode)nodes.First();

         // with multiple connection types the sub menu is used instead
         DeviceStatusMonitor monitor = (DeviceStatusMonitor)deviceNode.Subject;
         // Address is checked for null here, as in GetSubItems; with more than one
         // driver the sub entries do the work.
         if (monitor.Address == null) return; // not connected
         if (DriverAssociations.GetDrivers(monitor.Address.DeviceCategory).Length > 1) return;

         // This runs with zero or one driver for the category.
         deviceNode.ApplyDefaultDriver();
      }
   }
} // namespace AddDriverMenu
