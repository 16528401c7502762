/*
 * Supplies a single Explorer context-menu entry for picking a device's simulation, exported as a
 * shared part that receives the mode provider through its constructor. IsVisible and
 * GetInternalMetaData both go through TryGetStatusMonitor, so the entry applies only when exactly
 * one device node is selected, its subject is a status monitor, and that monitor's device is a
 * GateDevice with a SimulationType. The header text then depends on whether simulation is already
 * enabled, and Execute asks each selected node to choose its simulation device.
 */
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using System.Composition;
using System.Linq;

namespace SimulationMenu
{
    using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;

    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SelectSimulation), null, OrderSet = 1, CategorySet = "1Simulation")]
    [Shared]
    internal class SelectSimulationContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public SelectSimulationContextMenuEntry(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// The entry has no submenu, so it never yields sub-items.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            // The helper supplies a monitor only for a single device node whose subject is a
            // DeviceStatusMonitor, so null metadata also covers empty and multi-node selections.
            DeviceStatusMonitor monitor;
            if (!this.TryGetStatusMonitor(nodes, out monitor))
            {
                return null;
            }

            var device = monitor.Device as GateDevice;
            if (device == null || device.SimulationType == null)
            {
                return null;
            }

            // Category and order repeat the CategorySet and OrderSet values of the export
            // attribute, so either header sorts into the same slot.
            return device.SimulationEnabled ? new ContextMenuEntryMetadata
            {
                Header = global::Cognex.Designer.Devices.IDE.Properties.Resources.ChangeSimulation,
                Category = "1Simulation",
                Order = 1
            } : new ContextMenuEntryMetadata
            {
                Header = Cognex.Designer.Devices.IDE.Properties.Resources.Simulate,
                Category = "1Simulation",
                Order = 1
            };
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            DeviceStatusMonitor monitor;
            if (!this.TryGetStatusMonitor(nodes, out monitor))
            {
                return false;
            }

            var device = monitor.Device as GateDevice;
            if (device == null)
            {
                return false;
            }

            // Any GateDevice is visible only when a SimulationType is set; otherwise there is
            // nothing to pick.
            return device.SimulationType != null;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Each node is cast directly to DeviceNode, with no type or count check in this
            // method.
            foreach (var node in nodes)
            {
                ((DeviceNode)node).SelectSimulationDevice();
            }
        }

        private bool TryGetStatusMonitor(IBaseNode[] nodes, out DeviceStatusMonitor monitor)
        {
            // Both an empty selection and a multi-node selection fail here.
            if (nodes.Count() != 1)
            {
                monitor = null;
                return false;
            }

            var node = nodes.First() as DeviceNode;
            if (node == null)
            {
                monitor = null;
                return false;
            }

            // The "as" cast leaves monitor null when the subject is another type, so every false
            // return hands back a null monitor.
            monitor = node.Subject as DeviceStatusMonitor;
            if (monitor == null)
            {
                return false;
            }

            return true;
        }
    }
}
