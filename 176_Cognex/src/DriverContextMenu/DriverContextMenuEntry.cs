using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceNodes;

namespace DriverContextMenu
{
    /// <summary>
    /// Context menus for changing a devices properties
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(CategorySet = "0Custom", OrderSet = 1, HeaderSet = "_Add")]
    internal class DriverContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverContextMenuEntry"/> class
        /// </summary>
        /// <param name="modeProvider">Interface for a mode that is applied to the devenv and to the application.</param>
        [ImportingConstructor]
        public DriverContextMenuEntry(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// Returns the sub-items of the specified item
        /// </summary>
        /// <param name="selectedItems"> The selected items </param>
        /// <returns> The sub-items </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Splitting the method would be design overhead.")]
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedItems)
        {
            if (selectedItems.Count() != 1)
            {
                // Sub-items are offered only for a single selection; null means no sub-menu.
                return null;
            }

            DeviceEntry deviceNode = selectedItems.First() as DeviceEntry;
            if (deviceNode == null)
            {
                return null;
            }

            // A hard cast: a DeviceEntry whose subject is not a DeviceStatusMonitor throws here,
            // unlike IsVisible, which uses "as".
            DeviceStatusMonitor deviceStatusMonitor = (DeviceStatusMonitor)deviceNode.Subject;
            if (deviceStatusMonitor.Address == null)
            {
                // Without an address there is no device category to look up drivers for.
                return null;
            }

            string[] connectionTypes = DriverAssociations.GetDrivers(deviceStatusMonitor.Address.DeviceCategory);

            // If the device can only use one driver, the connection is predefined
            if (connectionTypes.Length <= 1)
            {
                // With zero or one driver no sub-menu is built; Execute handles that case instead.
                return null;
            }

            List<IBaseNodeContextMenuEntry> returnValue = new List<IBaseNodeContextMenuEntry>();
            for (int index = connectionTypes.GetLowerBound(0); index <= connectionTypes.GetUpperBound(0); index++)
            {
                string connectionType = connectionTypes[index];
                // connectionType is declared inside the loop, so each lambda captures its own
                // driver name rather than the last one.
                Action<IBaseNode[]> onExecute = node => deviceNode.RegisterAs(connectionType);
                // Each entry is labelled with the driver name through the Using0 format resource.
                ContextMenuEntryMetadata netMeta = new SimpleContextMenuEntryMetadata(string.Format(Resources.Using0, connectionType));

                DynamicBaseNodeContextMenuEntry dynMeta = new DynamicBaseNodeContextMenuEntry(onExecute, netMeta, this.ModeProvider);
                returnValue.Add(dynMeta);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the internal meta data.
        /// </summary>
        /// <param name="selectedItems">The selected items.</param>
        /// <returns><see cref="ContextMenuEntryMetadata"/> for the selected item</returns>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedItems)
        {
            // No metadata of its own; the header comes from the export attribute.
            return null;
        }

        /// <summary>
        /// Determines whether this instance is visible for the specified selected items.
        /// </summary>
        /// <param name="selectedItems">The selected items.</param>
        /// <returns>True if visible</returns>
        public bool IsVisible(IBaseNode[] selectedItems)
        {
            if (selectedItems.Count() != 1)
            {
                return false;
            }

            DeviceEntry deviceNode = selectedItems.First() as DeviceEntry;
            if (deviceNode == null)
            {
                return false;
            }

            // only available while no device is assigned to the monitor
            DeviceStatusMonitor deviceStatusMonitor = deviceNode.Subject as DeviceStatusMonitor;
            if (deviceStatusMonitor != null)
            {
                // The entry is shown only while the monitor has no device assigned.
                return deviceStatusMonitor.Device == null;
            }

            return false;
        }

        /// <summary>
        /// Executes the specified selected items.
        /// </summary>
        /// <param name="selectedItems">The selected items.</param>
        public void Execute(IBaseNode[] selectedItems)
        {
            // Relies on IsVisible having confirmed a single DeviceEntry selection; otherwise the
            // cast throws.
            DeviceEntry deviceNode = (DeviceEntry)selectedItems.First();

            // With a single driver there is no connection to choose, so a device is selected directly
            DeviceStatusMonitor deviceStatusMonitor = (DeviceStatusMonitor)deviceNode.Subject;
            if (deviceStatusMonitor.Address != null && DriverAssociations.GetDrivers(deviceStatusMonitor.Address.DeviceCategory).Length <= 1)
            {
                // With two or more drivers, execution does nothing here; the choice happens
                // through the sub-items.
                deviceNode.SelectDevice();
            }
        }
    }
}
