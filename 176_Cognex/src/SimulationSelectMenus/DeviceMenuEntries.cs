/*
 * Two Explorer context-menu entries, registered through the export attribute, act on one selected
 * simulation node whose subject is a DeviceStatusMonitor wrapping a GateDevice with a non-null
 * SimulationType. The select entry is visible for any such device and picks its header text from
 * whether simulation is already enabled; running it calls SelectSimulation on the selected nodes.
 * The disable entry appears only while simulation is enabled and runs ResetCurrent on the selected
 * nodes. Both entries share one category and order, so they sit together in the menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Properties;

namespace SimulationSelectMenus
{
    #region SelectSimulation
    [ExportContextMenuEntry(HeaderSet = "_Select Simulation", CategorySet = "1Simulation", OrderSet = 1)]
    class SelectSimulationMenuEntry : IBaseNodeContextMenuEntry
    {
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selection)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selection)
        {
            DeviceStatusMonitor device;
            // Returns null for the same selections IsVisible rejects: anything but a single
            // simulation node wrapping a gate device with a simulation type.
            if (!GetSelectedDevice(selection, out device))
            {
                return null;
            }

            GateDevice gate = device.Device as GateDevice;
            if (null == gate)
            {
                return null;
            }

            if (gate.SimulationType == null)
            {
                return null;
            }

            // The two branches differ only in header text; category and order repeat the values
            // from the export attribute.
            if (gate.SimulationEnabled)
            {
                var nul = new SimpleContextMenuEntryMetadata(Strings.DeviceNone);
                nul.Category = "1Simulation";
                nul.Order = 1;
                return nul;
            }
            else
            {
                var useSim = new SimpleContextMenuEntryMetadata(Strings.DeviceUseSimulation);
                useSim.Category = "1Simulation";
                useSim.Order = 1;
                return useSim;
            }

        }

        public bool IsVisible(IBaseNode[] selection)
        {
            DeviceStatusMonitor device;
            if (!GetSelectedDevice(selection, out device))
            {
                return false;
            }

            GateDevice gate = device.Device as GateDevice;
            return (null != gate) && (gate.SimulationType != null);
        }

        public bool IsEnabled(IBaseNode[] selection)
        {
            return true;
        }

        public void Execute(IBaseNode[] selection)
        {
            var nodes = selection;
            // Each element is cast without a check, so this relies on IsVisible having limited the
            // selection to one SimulationNodeEntry; any other node type would throw
            // InvalidCastException here.
            for (int i = 0; i < selection.Length; i++)
            {
                var node = (SimulationNodeEntry)nodes[i];
                node.SelectSimulation();
            }

        }

        /// <summary>
        /// Sets the out value to null first, so every false return leaves it null; it succeeds only
        /// when exactly one node is selected, it is a SimulationNodeEntry, and its Subject is a
        /// DeviceStatusMonitor.
        /// </summary>
        bool GetSelectedDevice(IBaseNode[] selection, out DeviceStatusMonitor newDevice)
        {
            newDevice = null;

            if (Enumerable.Count(selection) != 1)
            {
                return false;
            }

            SimulationNodeEntry deviceNode = System.Linq.Enumerable.First(selection) as SimulationNodeEntry;
            if (null == deviceNode)
            {
                return false;
            }

            // The explicit BaseNode cast throws rather than yielding null if the node does not
            // derive from BaseNode.
            newDevice = ((BaseNode)deviceNode).Subject as DeviceStatusMonitor;
            return (null != newDevice);
        }
    }
    #endregion
}

namespace SimulationDisableMenus
{
    #region DisableSimulation
    [ExportContextMenuEntry(HeaderSet = "_Disable Simulation", CategorySet = "1Simulation", OrderSet = 1)]
    class DisableSimulationMenuEntry : IBaseNodeContextMenuEntry
    {
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selection)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selection)
        {
            // Unlike the select entry, no metadata is built for any selection.
            return null;
        }

        /// <summary>
        /// Repeats the select entry's checks inline and additionally requires SimulationEnabled, so
        /// while simulation is on both entries are visible together.
        /// </summary>
        public bool IsVisible(IBaseNode[] selection)
        {
            if (Enumerable.Count(selection) != 1)
            {
                return false;
            }

            SimulationNodeEntry node = Enumerable.First(selection) as SimulationNodeEntry;
            if (null == node)
            {
                return false;
            }

            DeviceStatusMonitor monitor = ((BaseNode)node).Subject as DeviceStatusMonitor;
            if (null == monitor)
            {
                return false;
            }

            GateDevice gate = monitor.Device as GateDevice;
            if (null == gate)
            {
                return false;
            }

            return gate.SimulationEnabled && (gate.SimulationType != null);
        }

        public bool IsEnabled(IBaseNode[] selection)
        {
            return true;
        }

        public void Execute(IBaseNode[] selection)
        {
            // A hack for a fact that current UI for device simulation is listening only on OnCurrentChanged event, so we
            // cannot use SimulationType=null for disabling simulation.
            var nodes = selection;
            // Same unchecked cast precondition as the select entry: the selection must hold only
            // SimulationNodeEntry items.
            for (int i = 0; i < nodes.Length; i++)
            {
                var node = (SimulationNodeEntry)nodes[i];
                node.ResetCurrent();
            }
        }
    }
    #endregion
}
