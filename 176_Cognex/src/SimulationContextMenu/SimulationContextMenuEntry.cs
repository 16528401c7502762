/*
 * Adds a Disable Simulation entry to the explorer context menu. The entry is visible only when
 * exactly one node is selected and that node is a SimulationToggle. Its subject must also be a
 * DeviceStatusMonitor whose device is a GateDevice with a non-null SimulationType and simulation
 * currently enabled. Executing the entry calls DisableDevice on every selected node. GetSubItems
 * and GetInternalMetaData both return null.
 */
using System.Composition;
using System.Linq;
using System.Collections.Generic;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace SimulationContextMenu
{
    /// <summary>
    /// Context menu entry that disables the simulation of a device
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(
        typeof(Resources),
        nameof(Resources._DisableSimulation),
        null,
        OrderSet = 1,
        CategorySet = "1Simulation")]
    class SimulationContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationContextMenuEntry"/> class.
        /// </summary>
        [ImportingConstructor]
        public SimulationContextMenuEntry(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <inheritdoc/>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(params IBaseNode[] selection)
        {
            return null;
        }

        /// <inheritdoc/>
        public ContextMenuEntryMetadata GetInternalMetaData(params IBaseNode[] selection)
        {
            return null;
        }

        /// <inheritdoc/>
        public bool IsVisible(params IBaseNode[] selection)
        {
            // Zero selected nodes or several selected nodes hide the entry.
            if (selection.Count() != 1)
            {
                return false;
            }
            SimulationToggle diagnosticsNode = selection.First() as SimulationToggle;
            if (diagnosticsNode == null)
            {
                return false;
            }
            var monitor = diagnosticsNode.Subject as DeviceStatusMonitor;
            if (monitor == null)
            {
                return false;
            }
            var device = monitor.Device as GateDevice;
            // A gate device without a simulation type never shows the entry, whatever its
            // SimulationEnabled value.
            if (device == null || device.SimulationType == null)
            {
                return false;
            }

            // Past this point, visibility equals SimulationEnabled, so a device whose simulation
            // is already off hides the entry.
            if (device.SimulationEnabled)
            {
                return true;
            }
            return false;
        }


        /// <inheritdoc/>
        public void Execute(params IBaseNode[] selection)
        {
            // The foreach casts each element to SimulationToggle, which matches what IsVisible
            // allows: a single toggle node.
            foreach (SimulationToggle node in selection)
            {
                node.DisableDevice();
            }
        }
    }
}
