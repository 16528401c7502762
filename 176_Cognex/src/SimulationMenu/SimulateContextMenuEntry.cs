/*
 * Context-menu entry in the simulation category for gate devices selected in the explorer.
 * IsVisible and GetInternalMetaData both start from GetSelectedDevice, which accepts exactly one
 * DeviceNode whose subject is a DeviceStatusMonitor. Both then require that monitor's device to be
 * a GateDevice with a non-null SimulationType. The metadata label depends on SimulationEnabled,
 * while Execute calls ChangeSimulation on every node and repeats none of these checks.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices.IDE.Explorer;
using Cognex.Designer.Devices.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace SimulationMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SelectSimulation), OrderSet = 1, CategorySet = "1Simulation")]
    [Shared]
    internal class SimulateContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// The composition container supplies the mode provider, which is passed on to the base
        /// entry.
        /// </summary>
        [System.Composition.ImportingConstructor]
        public SimulateContextMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // No sub-items are produced, and the result is null rather than an empty sequence.
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            DeviceStatusMonitor deviceStatusMonitor;
            // Null metadata comes back in exactly the cases where IsVisible returns false: the
            // selection is not one monitored device node, the device is not a GateDevice, or it
            // has no simulation type.
            if (GetSelectedDevice(nodes, out deviceStatusMonitor) == false)
                return null;

            GateDevice device = deviceStatusMonitor.Device as GateDevice;
            if (device == null)
                return null;

            if (device.SimulationType == null)
                return null;

            // For example, a gate device with SimulationEnabled false shows Resources.Simulate,
            // and once enabled it shows Resources.ChangeSimulation. Both labels use the same
            // category and Order 1.
            if (false == device.SimulationEnabled)
            {
                var metaData = new SimpleContextMenuEntryMetadata(Resources.Simulate)
                {
                    Category = SimulationMenuCategory.Simulation,
                    Order = 1,
                };
                return metaData;
            }
            else
            {
                var metaData = new SimpleContextMenuEntryMetadata(Resources.ChangeSimulation)
                {
                    Category = SimulationMenuCategory.Simulation,
                    Order = 1,
                };
                return metaData;
            }
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            DeviceStatusMonitor deviceStatusMonitor;
            if (GetSelectedDevice(nodes, out deviceStatusMonitor) == false)
                return false;

            GateDevice device = deviceStatusMonitor.Device as GateDevice;
            if (device == null)
                return false;

            return (device.SimulationType != null);
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Each node is cast directly, so any node that is not a DeviceNode throws
            // InvalidCastException instead of being skipped.
            for (int i = 0; i < nodes.Length; i++)
            {
                ((DeviceServiceHelper.DeviceNode)nodes[i]).ChangeSimulation();
            }
        }

        private bool GetSelectedDevice(IBaseNode[] nodes, out DeviceStatusMonitor deviceMonitor)
        {
            // The out value is cleared first so that every false return leaves the caller with
            // null.
            deviceMonitor = null;
            // Zero nodes or a multi-selection, such as two devices, both fail here, which hides
            // the entry and suppresses its metadata.
            if (nodes.Count() != 1)
                return false;

            DeviceServiceHelper.DeviceNode device = nodes.First() as DeviceServiceHelper.DeviceNode;
            if (device == null)
                return false;

            // The result is true only when the node's subject really is a DeviceStatusMonitor.
            deviceMonitor = device.Subject as DeviceStatusMonitor;
            return deviceMonitor != null;
        }
    }
}
