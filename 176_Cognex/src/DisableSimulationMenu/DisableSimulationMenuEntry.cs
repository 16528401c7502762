#pragma warning disable 1591
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer;

namespace DisableSimulationMenu
{
    /// <summary>   Provides a menu entry to stop simulating devices. </summary>
    [ExportContextMenuEntry(typeof(Resources), "_DisableSimulation", null, CategorySet = "1Simulation", OrderSet = 1)]
    [Shared()]
    class DisableSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>   Constructor. </summary>
        ///
        /// <param name="modeProvider"> The mode provider. </param>
        [ImportingConstructor]
        public DisableSimulationMenuEntry(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <summary>   Gets the sub items. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        ///
        /// <returns>   The sub items. </returns>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        /// <summary>   Gets the internal meta data. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        ///
        /// <returns>   The internal meta data. </returns>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        /// <summary>   Query if 'nodes' is visible. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        ///
        /// <returns>   True if visible, false if not. </returns>
        public bool IsVisible(IBaseNode[] nodes)
        {
            // Shown only for a single gate device whose simulation is configured and currently on.
            if (nodes.Count() != 1) return false;
            var firstNode = nodes.First() as DeviceExplorerNode;
            if (firstNode == null) return false;
            var device = firstNode.Subject as DeviceStatusMonitor;
            if (device == null) return false;

            var gateDevice = device.Device as GateDevice;
            if (gateDevice == null) return false;
            // Without a simulation type there is no simulation to turn off.
            if (gateDevice.SimulationType == null) return false;
            // A simulation that is configured but already disabled also hides the entry.
            if (!gateDevice.SimulationEnabled) return false;

            return true;
        }

        /// <summary>   Executes the given nodes. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        public void Execute(IBaseNode[] nodes)
        {
            // The typed foreach casts every element, so a node that is not a DeviceExplorerNode
            // throws. Every selected node is cleared, not only the first.
            foreach (DeviceExplorerNode node in nodes)
                node.ClearSimulation();
        }
    }
}
