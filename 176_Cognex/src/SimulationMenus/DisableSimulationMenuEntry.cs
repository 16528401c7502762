/*
 * Adds a Disable Simulation entry, in the simulation category, to the context menu of a single
 * device node. The entry appears only when the node's loaded device is a GateDevice with a
 * simulation type set and simulation enabled. Execute clears simulation on each selected device
 * node. No submenu or internal metadata is supplied.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using DeviceExplorer2;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace SimulationMenus
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._DisableSimulation), null, CategorySet = "1Simulation", OrderSet = 1d)]
    class DisableSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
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
            if (nodes.Count() != 1)
            {
                return false;
            }

            DeviceNode device = nodes.First() as DeviceNode;
            if (device == null)
            {
                return false;
            }

            DeviceStatusMonitor attributes = device.Subject as DeviceStatusMonitor;
            if (attributes == null)
            {
                return false;
            }

            // Only a GateDevice carries simulation state here, so any other device type or a
            // missing device hides the entry.
            GateDevice deviceInstance = attributes.Device as GateDevice;
            if (deviceInstance == null)
                return false;
            // Both conditions must hold, so a simulation that is configured but disabled hides the
            // entry.
            if (deviceInstance.SimulationType != null && deviceInstance.SimulationEnabled)
                return true;
            return false;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // The loop casts each node to DeviceNode, and IsVisible limits the selection to one
            // such node.
            foreach (DeviceNode device in nodes)
                device.ClearSimulation();
        }
    }
}
