/*
 * Offers a context-menu command that chooses a simulation for a gate device. IsVisible and
 * GetInternalMetaData both use GatSelectedDeviceNode, which requires a single DeviceNode whose
 * subject is a DeviceStatusMonitor. Both then also require the monitor's Device to be a GateDevice
 * with a non-null SimulationType. The metadata switches the header depending on whether simulation
 * is already enabled, and Execute asks each node to select its simulation device.
 */
namespace SelectSimulationMenu
{
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.IDE.Explorer.Nodes;
    using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Devices.IDE.Properties;

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_SelectSimulation", OrderSet = 1, CategorySet = "1Simulation")]
    internal class SelectSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public SelectSimulationMenuEntry(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            DeviceStatusMonitor info;
            // Uses the same checks as IsVisible, so metadata is supplied exactly when the entry is
            // shown; any failed check returns null.
            if (!this.GatSelectedDeviceNode(nodes, out info))
            {
                return null;
            }

            var gateDevice = info.Device as GateDevice;
            if (gateDevice == null)
            {
                return null;
            }

            if (gateDevice.SimulationType == null)
            {
                return null;
            }

            // For example, with SimulationEnabled true the header reads ChangeSimulation, and with
            // it false it reads Simulate. Both branches use the GlobalDevices category and Order
            // 1, so only the header differs.
            if (gateDevice.SimulationEnabled)
            {
                var contextMenuMetadata = new ContextMenuEntryMetadata { Header = Resources.ChangeSimulation };
                contextMenuMetadata.Category = DevicesMenuCategories.GlobalDevices;
                contextMenuMetadata.Order = 1;
                return contextMenuMetadata;
            }
            else
            {
                var contextMenuMetadata = new ContextMenuEntryMetadata { Header = Resources.Simulate };
                contextMenuMetadata.Category = DevicesMenuCategories.GlobalDevices;
                contextMenuMetadata.Order = 1;
                return contextMenuMetadata;
            }
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            DeviceStatusMonitor info = null;
            if (!this.GatSelectedDeviceNode(nodes, out info))
            {
                return false;
            }

            var gateDevice = info.Device as GateDevice;
            if (gateDevice == null)
            {
                return false;
            }

            // A gate device with no simulation type hides the entry, even though the device itself
            // is present.
            if (gateDevice.SimulationType == null)
            {
                return false;
            }

            return true;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // A foreach with a typed DeviceNode variable casts each element, so a node of another
            // type throws InvalidCastException. Nodes before it have already been handled at that
            // point.
            foreach (DeviceNode deviceNode in nodes)
            {
                deviceNode.SelectSimulationDevice();
            }
        }

        /// <summary>
        /// Returns true only for exactly one node that is a DeviceNode with a DeviceStatusMonitor
        /// subject. deviceInfo is cleared first so the out parameter is assigned on every early
        /// return. On false it may still be null, so callers must check the return value before
        /// using it.
        /// </summary>
        private bool GatSelectedDeviceNode(IBaseNode[] nodes, out DeviceStatusMonitor deviceInfo)
        {
            deviceInfo = null;
            if (nodes.Count() != 1)
            {
                return false;
            }

            var deviceNode = nodes.First() as DeviceNode;
            if (deviceNode == null)
            {
                return false;
            }

            deviceInfo = deviceNode.Subject as DeviceStatusMonitor;
            if (deviceInfo == null)
            {
                return false;
            }

            return true;
        }
    }
}
