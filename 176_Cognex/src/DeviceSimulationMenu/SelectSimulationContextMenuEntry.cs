/*
 * Adds a simulation command to the explorer context menu for gate devices, exported as a single
 * shared instance. The private helper GetIDeviceStatusMonitor narrows the selection to one device
 * node with a status monitor. IsVisible and GetInternalMetaData both start from that helper and
 * then require the monitor's device to be a GateDevice with a non-null SimulationType. The
 * metadata label depends on whether simulation is already enabled, and Execute calls
 * SelectSimulation on each selected node.
 */
using Cognex.Diagnostics;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace DeviceSimulationMenu
{
    /// <summary>
    /// Represents a context menu to select the simulation of a gate device.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), "_SelectSimulation", null, OrderSet = 1d, CategorySet = "1Simulation")]
    [Shared]
    internal class SelectSimulationContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public SelectSimulationContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            // No sub-items are supplied; null is returned for every selection.
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            DeviceStatusMonitor statusMonitor = null;
            // Example: a gate with a simulation type and SimulationEnabled true gets the
            // ChangeSimulation label, and the same gate with it false gets Simulate. Any selection
            // that is not a single gate device with a simulation type yields null.
            if (GetIDeviceStatusMonitor(nodes, out statusMonitor))
            {
                var gate = statusMonitor.Device as GateDevice;
                if (gate != null)
                {
                    if (gate.SimulationType != null)
                    {
                        if (gate.SimulationEnabled)
                        {
                            // Both labels use the same category text and order 1, so only the
                            // label text differs between the two states.
                            return new SimpleContextMenuEntryMetadata(Resources.ChangeSimulation)
                            { Category = (string)Resources2.ResourceLookup.GetString(1534), Order = 1d };
                        }
                        else
                        {
                            return new SimpleContextMenuEntryMetadata(Resources.Simulate)
                            { Category = (string)Resources2.ResourceLookup.GetString(1534), Order = 1d };
                        }
                    }
                }
            }
            return null;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            DeviceStatusMonitor statusMonitor = null;
            // gate stays null when the helper fails, so the return expression also rejects every
            // selection the helper turned down.
            GateDevice gate = null;
            if (GetIDeviceStatusMonitor(nodes, out statusMonitor))
            {
                gate = statusMonitor.Device as GateDevice;
            }

            return gate != null && gate.SimulationType != null;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // The cast throws InvalidCastException for any node that is not a DeviceNode;
            // IsVisible shows the entry only for a single DeviceNode.
            foreach (var deviceNode in nodes)
            {
                ((DeviceNode)deviceNode).SelectSimulation();
            }
        }

        /// <summary>
        /// Returns true and sets monitor only for a single DeviceNode whose Subject is a
        /// DeviceStatusMonitor; whenever it returns false, monitor is null.
        /// </summary>
        bool GetIDeviceStatusMonitor(IBaseNode[] nodes, out DeviceStatusMonitor monitor)
        {
            monitor = null;

            // An empty selection and a selection of several nodes both fail here.
            if (nodes.Count() != 1)
            {
                return false;
            }

            var deviceNode = nodes.First() as DeviceNode;
            if (deviceNode == null)
            {
                return false;
            }

            monitor = deviceNode.Subject as DeviceStatusMonitor;
            if (monitor == null)
            {
                return false;
            }

            return true;
        }
    }
}
