/*
 * Adds a Disable Simulation context-menu entry, in the simulation category, for a device node. The
 * entry shows only for a single device node whose device is a GateDevice with a simulation type
 * set and simulation enabled. Execute clears the simulation device on each node it receives.
 */
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace DisableSimulationMenu
{
    [Shared]
    [ExportContextMenuEntry((typeof(Resources)), nameof(Resources._DisableSimulation), null, OrderSet = 1, CategorySet = "1Simulation")]
    class DisableSimulationEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public DisableSimulationEntry(IDevEnvModeProvider c)
            : base(c)
        {
        }

        #region IContextMenuEntry Members

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        public new bool IsVisible(IBaseNode[] nodes)
        {
            if (nodes.Count() != 1)
                return false;

            DeviceNode deviceNode = nodes.First() as DeviceNode;
            if (deviceNode == null)
                return false;

            DeviceStatusMonitor monitor = deviceNode.Subject as DeviceStatusMonitor;
            if (monitor == null)
                return false;

            GateDevice device = monitor.Device as GateDevice;
            // A device with no simulation type never shows the entry, whatever its enabled flag.
            if (device == null || device.SimulationType == null)
                return false;

            // Visibility follows the device's current SimulationEnabled flag.
            return device.SimulationEnabled;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // Each node passed in is cast to DeviceNode, so a node of any other type would throw
            // here.
            foreach (DeviceNode node in nodes)
            {
                node.ClearSimulationDevice();
            }
        }

        #endregion
    }
}
