/*
 * Adds a context-menu entry for a single selected device node whose subject is a device status
 * monitor over a GateDevice that has a simulation type set. IsVisible and GetInternalMetaData both
 * go through GetStatusMonitor and the same GateDevice check, so the entry can only show up and get
 * a header for nodes it can act on. The header comes from the ChangeSimulation resource when
 * simulation is already enabled and from Simulate otherwise. Executing calls
 * SelectSimulationDevice on each selected node, and the entry never offers a submenu.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace DeviceSimulationMenu
{
    /// <summary>
    /// The category and order declared here match the ones set in both branches of
    /// GetInternalMetaData, so the entry keeps the same place whichever header it returns.
    /// </summary>
    [ExportContextMenuEntry(typeof (Resources), "_SelectSimulation", null, OrderSet = 1, CategorySet = "1Simulation")]
    [Shared]
    internal class SimulationContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public SimulationContextMenuEntry(IDevEnvModeProvider c)
            : base(c)
        {
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] baseNodes)
        {
            // Null means no submenu; the entry acts on its own through Execute.
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] baseNodes)
        {
            DeviceStatusMonitor deviceStatusMonitor = null;
            if (!GetStatusMonitor(baseNodes, ref deviceStatusMonitor))
                return null;

            GateDevice device = deviceStatusMonitor.Device as GateDevice;
            // A device that is not a GateDevice, or a GateDevice without a simulation type, gives
            // no metadata, the same nodes for which IsVisible returns false.
            if (device == null || device.SimulationType == null)
                return null;

            if (device.SimulationEnabled)
            {
                ContextMenuEntryMetadata itemMetadata = new ContextMenuEntryMetadata();
                itemMetadata.Header = Resources.ChangeSimulation;
                itemMetadata.Category = "1Simulation";
                itemMetadata.Order = 1;
                return itemMetadata;
            }

            ContextMenuEntryMetadata itemMetadata1 = new ContextMenuEntryMetadata();
            itemMetadata1.Header = Resources.Simulate;
            itemMetadata1.Category = "1Simulation";
            itemMetadata1.Order = 1;
            return itemMetadata1;
        }

        public bool IsVisible(IBaseNode[] baseNodes)
        {
            DeviceStatusMonitor deviceStatusMonitor = null;
            if (!GetStatusMonitor(baseNodes, ref deviceStatusMonitor))
                return false;

            GateDevice device = deviceStatusMonitor.Device as GateDevice;
            return device != null && device.SimulationType != null;
        }

        public void Execute(IBaseNode[] baseNodes)
        {
            // The foreach casts each element to DeviceNode, so any selected node of another type
            // throws InvalidCastException here.
            foreach (DeviceNode baseNode in baseNodes)
                baseNode.SelectSimulationDevice();
        }

        private bool GetStatusMonitor(IBaseNode[] baseNodes, ref DeviceStatusMonitor deviceStatusMonitor)
        {
            // Only a selection of exactly one node qualifies; zero or several nodes return false
            // and leave the monitor null.
            if (baseNodes.Count() != 1)
                return false;
            DeviceNode deviceNode = baseNodes.First() as DeviceNode;
            if (deviceNode == null)
                return false;
            // The ref argument is set even when the cast fails, to null, and the return value
            // reports that case.
            deviceStatusMonitor = deviceNode.Subject as DeviceStatusMonitor;
            return deviceStatusMonitor != null;
        }
    }
}
