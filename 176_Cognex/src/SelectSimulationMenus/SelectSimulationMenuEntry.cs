/*
 * Adds an explorer context-menu entry that turns simulation on for a device.
 * FindDeviceStatusMonitor holds the selection check that IsVisible and GetInternalMetaData share:
 * exactly one DeviceNode whose Subject is a DeviceStatusMonitor. IsVisible then needs only a
 * GateDevice with a SimulationType. GetInternalMetaData uses the same tests and picks the label
 * from the current SimulationEnabled state. Execute calls EnableSimulation on every selected node.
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

namespace SelectSimulationMenus
{
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), "_SelectSimulation", CategorySet = "1Simulation", OrderSet = 1)]
    internal class SelectSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public SelectSimulationMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            DeviceStatusMonitor deviceStatus = null;
            GateDevice Device = null;
            // For example, a single DeviceNode whose simulating GateDevice has SimulationEnabled
            // true gets the ChangeSimulation label, and the same device with simulation off gets
            // Simulate.
            if (this.FindDeviceStatusMonitor(nodes, out deviceStatus))
            {
                Device = deviceStatus.Device as GateDevice;
                if (Device != null && Device.SimulationType != null)
                {
                    // Both branches build the same metadata and differ only in the label, with the
                    // base menu category and order 1.
                    if (Device.SimulationEnabled)
                    {
                        SimpleContextMenuEntryMetadata simpleContextMenuEntryMetadatum = new SimpleContextMenuEntryMetadata(Resources.ChangeSimulation)
                        {
                            Category = LanguageIndependentStrings.BaseMenuCategory,
                            Order = 1
                        };
                        return simpleContextMenuEntryMetadatum;
                    }
                    else
                    {
                        SimpleContextMenuEntryMetadata simpleContextMenuEntryMetadatum1 = new SimpleContextMenuEntryMetadata(Resources.Simulate)
                        {
                            Category = LanguageIndependentStrings.BaseMenuCategory,
                            Order = 1
                        };
                        return simpleContextMenuEntryMetadatum1;
                    }
                }
            }
            // Null is returned when the selection fails any test: no single DeviceNode, no
            // DeviceStatusMonitor, no GateDevice, or no SimulationType.
            return null;
        }

        public bool IsVisible(IBaseNode[] nodes)
        {
            DeviceStatusMonitor deviceStatus = null;
            GateDevice Device = null;
            if (this.FindDeviceStatusMonitor(nodes, out deviceStatus))
            {
                Device = deviceStatus.Device as GateDevice;
                if (Device != null && Device.SimulationType != null)
                {
                    // Unlike the disable entry, this stays visible whether or not simulation is
                    // already enabled, and only its label changes.
                    return true;
                }
            }
            return false;
        }

        public void Execute(IBaseNode[] nodes)
        {
            // The loop covers every node, and each must be a DeviceNode or the cast throws.
            for (int i = 0; i < nodes.Length; i++)
            {
                ((DeviceNode)nodes[i]).EnableSimulation();
            }
        }

        private bool FindDeviceStatusMonitor(IBaseNode[] nodes, out DeviceStatusMonitor deviceStatus)
        {
            DeviceNode instance;
            // Short-circuit evaluation makes First run only when the count is exactly one, and the
            // assignment inside the condition keeps the cast result for the next step.
            if (nodes.Count<IBaseNode>() != 1 || (instance = nodes.First<IBaseNode>() as DeviceNode) == null)
            {
                deviceStatus = null;
                return false;
            }
            // The out value is null when Subject is some other type, and in that case the method
            // returns false.
            deviceStatus = ((BaseNode)instance).Subject as DeviceStatusMonitor;
            return deviceStatus != null;
        }
    }
}
