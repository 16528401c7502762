/*
 * Supplies a device explorer context menu entry that offers to simulate a gate device or to change
 * its simulation. It applies only when exactly one node is selected, the node is a DeviceNode
 * whose Subject is a DeviceStatusMonitor, and that monitor's Device is a GateDevice with a
 * non-null SimulationType. TryGetSelectedNode handles the node part of this check for both
 * visibility and labelling. Executing calls EditSimulation on each selected node.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer2;
#pragma warning disable 618

namespace ContextMenuSimulation
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SelectSimulation), null, OrderSet = 1D, CategorySet = "1Simulation")]
    internal class SelectSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public SelectSimulationMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        /// <summary>
        /// Always returns null, so the entry has no sub-items.
        /// </summary>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        /// <summary>
        /// Returns null when the checks fail; otherwise the label is ChangeSimulation when
        /// simulation is already enabled and Simulate when it is not, both in the Simulation group
        /// at order 1.
        /// </summary>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            if (!TryGetSelectedNode(nodes, out var deviceNode))
            {
                return null;
            }

            var device = deviceNode.Device as GateDevice;

            if (device is null || device.SimulationType == null)
            {
                return null;
            }

            if (device.SimulationEnabled)
            {
                return new SimpleContextMenuEntryMetadata(Resources.ChangeSimulation)
                {
                    Category = LogicalGroupIds.Simulation,
                    Order = 1D
                };
            }

            return new SimpleContextMenuEntryMetadata(Resources.Simulate)
            {
                Category = LogicalGroupIds.Simulation,
                Order = 1D
            };
        }

        /// <summary>
        /// Uses the same conditions as GetInternalMetaData, so the entry is visible exactly when it
        /// has metadata.
        /// </summary>
        public bool IsVisible(IBaseNode[] nodes)
        {
            if (!TryGetSelectedNode(nodes, out var deviceNode))
            {
                return false;
            }

            var device = deviceNode.Device as GateDevice;
            if (device == null)
            {
                return false;
            }

            return device.SimulationType != null;
        }

        public void Execute(IBaseNode[] nodes)
        {
            var toArray = nodes;
            // Each node is cast to DeviceNode without a check, so every node passed here must be
            // one.
            for (int i = 0; i < toArray.Length; i++)
            {
                ((DeviceNode)toArray[i]).EditSimulation();
            }
        }

        private bool TryGetSelectedNode(IBaseNode[] nodes, out DeviceStatusMonitor deviceNode)
        {
            deviceNode = null;
            // Both an empty selection and a multiple selection fail here.
            if (nodes.Count() != 1)
            {
                return false;
            }

            var selectedNode = nodes.First() as DeviceNode;
            if (selectedNode == null)
            {
                return false;
            }

            // The out value is the node's Subject, not the DeviceNode itself.
            deviceNode = selectedNode.Subject as DeviceStatusMonitor;
            return deviceNode != null;
        }
    }
}
