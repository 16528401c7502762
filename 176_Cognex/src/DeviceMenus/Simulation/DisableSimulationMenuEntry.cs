namespace DeviceMenus.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.UI;

    using DEP = Cognex.Designer.Devices.IDE.Properties.Resources;

    #pragma warning disable CS1591 // missing xmlcomment
    /// <summary>
    /// Exported as a shared menu entry in the "1Simulation" category; its label comes from the
    /// "_DisableSimulation" resource of DEP.
    /// </summary>
    [SuppressMessage("Microsoft.MethodNaming", "CA1716:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Framework requirement')]")]
    [ExportContextMenuEntry(typeof(DEP), "_DisableSimulation", null, OrderSet = 1, CategorySet = "1Simulation")]
    [Shared]
    internal class DisableSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public DisableSimulationMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        /// <summary>
        /// Gets a meta data of the context menu entry.
        /// </summary>
        /// <param name="selectedNodes">selected nodes</param>
        /// <returns>meta data of new context menu entry</returns>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        /// <summary>
        /// Just a check to determine if the menu entry can be visible.
        /// </summary>
        /// <param name="selectedNodes">selected nodes</param>
        /// <returns>important param that will make this menu entry available or not</returns>
        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Only a single selection is offered, so Execute normally sees exactly one node even
            // though it loops over the array.
            if (selectedNodes.Count() != 1)
            {
                return false;
            }

            // Each cast below narrows the node step by step; any mismatch hides the entry rather
            // than throwing.
            var node = selectedNodes.First() as DeviceNodeEntry;
            if (node == null)
            {
                return false;
            }

            var monitor = node.Subject as DeviceStatusMonitor;
            if (monitor == null)
            {
                return false;
            }

            // Only gate devices qualify; other simulated device types never show this entry.
            var device = monitor.Device as GateDevice;
            if (device == null)
            {
                return false;
            }

            // Both conditions are needed: a simulation type must be configured and simulation must
            // currently be on, so the entry disappears once disabled.
            return ((Device)device).SimulationType != null && device.SimulationEnabled;
        }

        /// <summary>
        /// Execute the menu entry.
        /// </summary>
        /// <param name="selectedNodes">nodes</param>
        public void Execute(IBaseNode[] selectedNodes)
        {
            // Casts without checking, relying on IsVisible having admitted only a DeviceNodeEntry;
            // any other node type would throw InvalidCastException.
            foreach (var node in selectedNodes)
            {
                ((DeviceNodeEntry)node).DisableSimulation();
            }
        }

        /// <summary>
        /// Gets the submenu of the ndoe context menu entry.
        /// </summary>
        /// <param name="selectedNodes">selected nodes</param>
        /// <returns>submenu of this context menu entry</returns>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null;
        }
    }
}
