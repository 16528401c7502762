/*
 * Provides a context menu entry that turns off the active simulation on a device node. IsVisible
 * shows it only for a single DeviceNode whose monitored device is a GateDevice that has a
 * simulation type and currently has simulation enabled. Execute then calls ResetSimulation on the
 * selected nodes. The entry has no sub-entries and no metadata of its own.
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

namespace SimulationContextMenus
{
    /// <summary>
    /// A context menu element that deselects the currently enabled <see cref="GateDevice"/> simulation on the device,
    /// if it is currently selected.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Properties.Resources),
        nameof(Properties.Resources._DisableSimulation), null,
        OrderSet = 1, CategorySet = "1Simulation")]
    class DisableSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public DisableSimulationMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        /// <inheritdoc />
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] node)
        {
            // Null means the entry has no submenu and acts directly through Execute.
            return null;
        }
        /// <inheritdoc />
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] node)
        {
            return null;
        }
        /// <inheritdoc />
        public bool IsVisible(IBaseNode[] node)
        {
            if (node.Count() == 1)
            {
                var deviceNode = node.First() as DeviceNode;
                if (deviceNode == null)
                    return false;
                var status = deviceNode.Subject as DeviceStatusMonitor;
                if (status == null)
                    return false;
                var device = status.Device as GateDevice;
                if (device == null)
                    return false;
                // A device without a simulation type has nothing to disable, whatever its enabled
                // flag says.
                if (device.SimulationType == null)
                    return false;
                if (!device.SimulationEnabled)
                    return false;
                return true;
            }
            return false;
        }
        /// <inheritdoc />
        public void Execute(IBaseNode[] node)
        {
            // Every passed node is cast and reset; since IsVisible demands exactly one node, this
            // normally runs once, and a non-DeviceNode would throw.
            var deviceNodes = node;
            for (int i = 0; i < deviceNodes.Length; i++)
            {
                ((DeviceNode)deviceNodes[i]).ResetSimulation();
            }
        }
    }
}
