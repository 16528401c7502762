/*
 * Provides a context menu entry that starts or changes the simulation on a device node whose
 * monitored device is a GateDevice with a simulation type. IsVisible and GetInternalMetaData both
 * use ExtractDeviceFromNodes to require exactly one DeviceNode with a DeviceStatusMonitor subject.
 * The label depends on SimulationEnabled: ChangeSimulation when simulation is on, Simulate when it
 * is off. Execute calls ConfigureSimulation on each selected node.
 */
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Composition;
using Cognex.Designer.Devices.Internal;
using DeviceNodes;
using Properties = Cognex.Designer.Devices.IDE.Properties;

namespace SimulationSelectionMenus
{
    /// <summary>
    /// A context menu element that allows for selecting or changing the <see cref="GateDevice"/> simulation on the
    /// <see cref="DeviceNode"/>, if the device supports simulation.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Properties.Resources),
        nameof(Properties.Resources._SelectSimulation), null,
        OrderSet = 1, CategorySet = "1Simulation")]
    class SelectSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public SelectSimulationMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        /// <inheritdoc />
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] node)
        {
            return null;
        }
        /// <inheritdoc />
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] node)
        {
            // Returning null for any selection that fails these checks matches the cases where
            // IsVisible returns false.
            DeviceStatusMonitor status = null;
            if (!ExtractDeviceFromNodes(node, out status))
                return null;
            var device = status.Device as GateDevice;
            if (device == null)
                return null;
            if (device.SimulationType == null)
                return null;
            // The label follows the current state, so an enabled simulation offers a change rather
            // than a fresh start.
            if (device.SimulationEnabled)
            {
                var menu = new SimpleContextMenuEntryMetadata(Properties.Resources.ChangeSimulation);
                // Category and order repeat the attribute's CategorySet and OrderSet values, so
                // the dynamic label stays in the same menu group and position.
                menu.Category = "1Simulation";
                menu.Order = 1;
                return menu;
            }
            else
            {
                var menu = new SimpleContextMenuEntryMetadata(Properties.Resources.Simulate);
                menu.Category = "1Simulation";
                menu.Order = 1;
                return menu;
            }
        }
        /// <inheritdoc />
        public bool IsVisible(IBaseNode[] node)
        {
            DeviceStatusMonitor status = null;
            if (!ExtractDeviceFromNodes(node, out status))
                return false;
            var device = status.Device as GateDevice;
            if (device == null)
                return false;
            else 
            {
                // Unlike the disable entry, SimulationEnabled is not checked, so the entry shows
                // whether or not a simulation is already running.
                if (device.SimulationType != null)
                    return true;
            }
            return false;
        }
        /// <inheritdoc />
        public void Execute(IBaseNode[] node)
        {
            var deviceNodes = node;
            // Each node is cast to DeviceNode; a node of another type would throw, but IsVisible
            // lets only one DeviceNode through.
            for (int i = 0; i < deviceNodes.Length; i++)
            {
                ((DeviceNode)deviceNodes[i]).ConfigureSimulation();
            }
        }
        /// <summary>
        /// Returns true only for a single DeviceNode whose Subject is a DeviceStatusMonitor; on
        /// every false path status comes back null.
        /// </summary>
        private bool ExtractDeviceFromNodes(IBaseNode[] node, out DeviceStatusMonitor status)
        {
            if (node.Count() == 1)
            {
                var deviceNode = node.First() as DeviceNode;
                if (deviceNode == null)
                {
                    // The out parameter must be assigned on every return path, which is why each
                    // early exit sets it to null.
                    status = null;
                    return false;
                }
                status = deviceNode.Subject as DeviceStatusMonitor;
                return status != null;
            }
            status = null;
            return false;
        }
    }
}
