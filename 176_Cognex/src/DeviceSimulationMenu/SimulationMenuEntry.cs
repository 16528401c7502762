/*
 * Adds a context-menu entry that starts or changes simulation for a gate device. GetStatusMonitor
 * is the shared first filter: it requires exactly one selected node, of type DeviceNode, whose
 * Subject is a DeviceStatusMonitor. IsVisible and GetInternalMetaData both go on to require a
 * GateDevice with a non-null SimulationType, so the entry appears and gets a label under the same
 * conditions. The label depends on SimulationEnabled. Execute calls ConfigureSimulation on each
 * node.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer2;

namespace DeviceSimulationMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SelectSimulation), CategorySet = "1Simulation", OrderSet = 1)]
    [Shared]
    internal class SimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public SimulationMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        #region IBaseNodeContextMenuEntry properties

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] baseNodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            DeviceStatusMonitor statusMonitor;
            // A selection that fails the shared filter yields null metadata, just as IsVisible
            // returns false for it.
            if (!GetStatusMonitor(nodes, out statusMonitor))
            {
                return null;
            }

            GateDevice gateDevice = statusMonitor.Device as GateDevice;
            if (gateDevice == null)
            {
                return null;
            }

            // A null SimulationType hides the entry in IsVisible, so no metadata is built for it
            // here.
            if (gateDevice.SimulationType == null)
            {
                return null;
            }
            else if (!gateDevice.SimulationEnabled)
            {
                // For example, a gate device with a SimulationType set and SimulationEnabled false
                // gets the Simulate label.
                SimpleContextMenuEntryMetadata simulateData = new SimpleContextMenuEntryMetadata(Resources.Simulate);
                // Both branches use category CategoryBase + 1 and order 1, so the entry keeps its
                // menu position and only its label changes.
                simulateData.Category = CategoryBase + 1;
                simulateData.Order = 1;
                return simulateData;
            }

            // Reached only when simulation is already enabled, so the label offers to change the
            // current simulation instead of starting one.
            SimpleContextMenuEntryMetadata entryData = new SimpleContextMenuEntryMetadata(Resources.ChangeSimulation);
            entryData.Category = CategoryBase + 1;
            entryData.Order = 1;
            return entryData;
        }
        #endregion

        #region IBaseNodeContextMenuEntry methods

        public bool IsVisible(IBaseNode[] nodes)
        {
            DeviceStatusMonitor statusMonitor;
            if (!GetStatusMonitor(nodes, out statusMonitor))
            {
                return false;
            }

            GateDevice gateDevice = statusMonitor.Device as GateDevice;
            if (gateDevice == null)
            {
                return false;
            }

            if (gateDevice.SimulationType == null)
            {
                return false;
            }

            return true;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Nodes are cast to DeviceNode without a check, so a node of another type throws
            // InvalidCastException.
            for (int i = 0; i < nodes.Length; i++)
            {
                ((DeviceNode)nodes[i]).ConfigureSimulation();
            }
        }

        /// <summary>
        /// Gets the status monitor.
        /// </summary>
        /// <param name="nodes">The nodes we want to obtain the StatusMonitor from.</param>
        /// <param name="statusMonitor">This will be an out parameter with the proper StatusMonitor to use as output.</param>
        /// <returns>Returns a bool to show if the StatusMonitor was obtained successfully</returns>
        private bool GetStatusMonitor(IBaseNode[] nodes, out DeviceStatusMonitor statusMonitor)
        {
            // The out parameter must be assigned before any return, so it starts as null and stays
            // null on each early false return.
            statusMonitor = null;
            if (nodes.Length != 1)
            {
                return false;
            }

            DeviceNode deviceNode = nodes.First() as DeviceNode;
            if (deviceNode == null)
            {
                return false;
            }

            // A Subject of any other type gives null here and makes the method return false.
            statusMonitor = deviceNode.Subject as DeviceStatusMonitor;
            if (statusMonitor == null)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
