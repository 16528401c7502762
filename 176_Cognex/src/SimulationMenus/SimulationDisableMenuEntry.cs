/*
 * Offers a Disable Simulation context menu entry for a single device node whose gate device is
 * being simulated. IsVisible requires the node's subject to be a DeviceStatusMonitor whose device
 * is a GateDevice with simulation enabled and a simulation type set. Execute then clears the
 * simulation device on the selected nodes, and the entry has no sub-items or internal metadata.
 */
using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace SimulationMenus
{
    [Shared]
    [ExportContextMenuEntry(typeof(Cognex.Designer.Devices.IDE.Properties.Resources), "_DisableSimulation", OrderSet = 1, CategorySet = "1Simulation")]
    class SimulationDisableMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public SimulationDisableMenuEntry(IDevEnvModeProvider c) : base(c)
        {
        }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selection)
        {
            return null;
        }
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selection)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selection)
        {
            DeviceNode node;
            GateDevice device;

            // The assignment inside the condition runs only after the count check passes, so node
            // is set before it is used.
            if (selection.Count() != 1 || (node = selection.First() as DeviceNode) == null) return false;
            var statusMonitor = node.Subject as DeviceStatusMonitor;
            if (statusMonitor == null) return false;

            if ((device = statusMonitor.Device as GateDevice) != null && device.SimulationEnabled)
            {
                if (device.SimulationType != null) return true;
            }
            return false;
        }

        /// <summary>
        /// Casts every selected node to DeviceNode; IsVisible allows one node only, so the loop
        /// normally runs once.
        /// </summary>
        public void Execute(IBaseNode[] selection)
        {
            var nodes = selection;
            for (int i = 0; i < nodes.Length; i++)
            {
                ((DeviceNode)nodes[i]).ClearSimulationDevice();
            }
        }
    }
}
