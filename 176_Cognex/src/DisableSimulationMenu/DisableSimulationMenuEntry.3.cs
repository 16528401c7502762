using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Devices.Internal;
using DisableSimulationMenu;

namespace DisableSimulationMenu
{
    /// <summary>
    /// Receives activation of the "Disable simulation" context menu item.
    /// </summary>		
    [System.Composition.Shared]
    [ExportContextMenuEntry(typeof(Resources), "_DisableSimulation", null, OrderSet = 1, CategorySet = "1Simulation")]
    class DisableSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {       
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(params IBaseNode[] nodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(params IBaseNode[] nodes)
        {
            return null;
        }

        /// <summary>
        /// Determines whether the "Disable simulation" context menu item will be visible.
        /// This is done by using a cast to check if we're dealing with a GateDevice.
        /// </summary>
        /// <returns>
        /// false, if we don't use a GateDevice or it has no simulation type or its simulation is disabled
        /// true, if we're using a GateDevice with a simulation type and simulation is enabled
        /// </returns>
        public bool IsVisible(params IBaseNode[] nodes)
        {
            // Visible only for a single selected node whose subject is a monitor over a GateDevice
            // that has a simulation type and currently has simulation enabled; every other case
            // falls through to false.
            DeviceStatusMonitor monitor = null;
            GateDevice device = null;
            // With several nodes selected the entry stays hidden, even though Execute can process
            // many nodes.
            if (nodes.Count() == 1)
            {
                DeviceNode node = nodes.First() as DeviceNode;
                if (node != null)
                {
                    monitor = node.Subject as DeviceStatusMonitor;
                    if (monitor != null)
                    {
                        device = monitor.Device as GateDevice;
                        if (device != null)
                        {
                            if (device.SimulationType != null)
                            {
                                if (device.SimulationEnabled)
                                    return true;
                            }
                        }
                    }

                }

            }
            return false;
        }

        public void Execute(params IBaseNode[] nodes)
        {
            // Each node is cast to DeviceNode without a check, so a selection containing any other
            // node type throws InvalidCastException.
            foreach (var node in nodes)
            {
                ((DeviceNode)node).DisableSimulation();
            }
        }
    }
}
