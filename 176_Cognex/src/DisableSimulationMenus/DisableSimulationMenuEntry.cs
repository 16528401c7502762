/*
 * Adds an explorer context-menu entry that turns simulation off for a device. IsVisible applies a
 * chain of checks to the selection: exactly one node, that node a DeviceNode, its Subject a
 * DeviceStatusMonitor, and that monitor's Device a GateDevice with a SimulationType. The entry
 * then appears only while that device's simulation is enabled. Execute calls DisableSimulation on
 * each selected node.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Devices.IDE.Properties;

namespace DisableSimulationMenus
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_DisableSimulation", CategorySet = "1Simulation", OrderSet = 1)]
    internal class DisableSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public DisableSimulationMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            DeviceStatusMonitor deviceStatusMonitor;
            // An empty selection or a multi-node selection hides the entry, so First below always
            // has an element.
            if (nodes.Count<IBaseNode>() != 1)
            {
                return false;
            }
            DeviceNode node = nodes.First<IBaseNode>() as DeviceNode;
            if (node == null)
            {
                return false;
            }
            deviceStatusMonitor = ((BaseNode)node).Subject as DeviceStatusMonitor;
            if (deviceStatusMonitor == null)
            {
                return false;
            }
            GateDevice device = deviceStatusMonitor.Device as GateDevice;
            // A device with no SimulationType has no simulation to switch off, so the entry stays
            // hidden.
            if (device == null || device.SimulationType == null)
            {
                return false;
            }
            return device.SimulationEnabled;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Each node is cast to DeviceNode without a check, and a node of any other type throws
            // InvalidCastException.
            for (int i = 0; i < nodes.Length; i++)
            {
                ((DeviceNode)nodes[i]).DisableSimulation();
            }
        }
    }
}
