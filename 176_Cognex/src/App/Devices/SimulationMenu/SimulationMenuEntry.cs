/*
 * Adds a simulation entry to the explorer's context menu for a single device node whose device is
 * a gate device with a simulation type. IsVisible and GetInternalMetaData both use
 * TryGetStatusMonitor to reach the status monitor behind the selected node. The metadata picks
 * change-simulation or simulate header text depending on whether simulation is already enabled.
 * Execute asks each selected device entry to change its simulation.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Devices.IDE.Properties;

namespace App.Devices.SimulationMenu
{
    [Shared]
    [ExportContextMenuEntry(HeaderSet = "_Select Simulation", OrderSet = 1, CategorySet = "1Simulation")]
    class SimulationMenuEntry : BaseNodeContextMenuEntry
    {

        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        public override ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            DeviceStatusMonitor viewModel = null;
            if (!TryGetStatusMonitor(nodes, ref viewModel))
                return null;
            var gate = viewModel.Device as GateDevice;

            // These are the same cases in which IsVisible hides the entry, so no metadata is
            // supplied for non-gate devices or for gates without a simulation type.
            if (gate == null || gate.SimulationType == null)
                return null;

            // Both headers use the simulation category at order 1, and only the resource text
            // depends on SimulationEnabled.
            if (gate.SimulationEnabled)
                return new SimpleContextMenuEntryMetadata(Resources.ChangeSimulation) { Category = Cognex.Designer.Devices.IDE.Internal.ContextMenuCategories.Simulation, Order = 1 };

            return new SimpleContextMenuEntryMetadata(Resources.Simulate) { Category = Cognex.Designer.Devices.IDE.Internal.ContextMenuCategories.Simulation, Order = 1 };
        }

        public override bool IsVisible(IBaseNode[] nodes)
        {
            DeviceStatusMonitor viewModel = null;
            if (!TryGetStatusMonitor(nodes, ref viewModel))
                return false;
            var gate = viewModel.Device as GateDevice;
            return gate != null && gate.SimulationType != null;
        }

        public override void Execute(IBaseNode[] nodes)
        {
            foreach (var node in nodes)
            {
                // The cast is direct, so a node that is not a device entry throws
                // InvalidCastException.
                var entry = (DeviceNodes.DeviceEntry)node;
                entry.ChangeSimulation();
            }
        }

        /// <summary>
        /// Returns true only for one selected device entry whose subject is a status monitor. On an
        /// earlier false return, viewModel keeps the value passed in.
        /// </summary>
        private bool TryGetStatusMonitor(IBaseNode[] nodes, ref DeviceStatusMonitor viewModel)
        {
            if (nodes.Count() != 1)
                return false;

            var entry = nodes.First() as DeviceNodes.DeviceEntry;
            if (entry == null)
                return false;

            viewModel = entry.Subject as DeviceStatusMonitor;
            return viewModel != null;
        }
    }
}
