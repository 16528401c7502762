/*
 * Exports a shared context-menu entry in the 1Simulation category. The entry is visible only when
 * exactly one node is selected, that node is a SimulationHelper, its Subject is a
 * DeviceStatusMonitor, and the monitor's Device is a GateDevice with a non-null SimulationType.
 * The label reads ChangeSimulation when simulation is already enabled and Simulate otherwise.
 * Execute calls SelectSimulationDevice on every selected node.
 */
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace SimulationMenus
{
	[ExportContextMenuEntry(typeof(Resources), "_SelectSimulation", null, OrderSet = 1.0, CategorySet = "1Simulation")]
	[Shared]
	internal class SelectSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public SelectSimulationMenuEntry(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
		{
			// This entry never has a submenu.
			return null;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
		{
			DeviceStatusMonitor deviceStatusMonitor;
			// Applies the same checks as IsVisible, so a label is produced exactly when the entry
			// is shown.
			if (this.TryGetDeviceStatusMonitor(nodes, out deviceStatusMonitor))
			{
				GateDevice gateDevice = deviceStatusMonitor.Device as GateDevice;
				if (gateDevice != null)
				{
					if (gateDevice.SimulationType != null)
					{
						SimpleContextMenuEntryMetadata simpleContextMenuEntryMetadata;
						if (gateDevice.SimulationEnabled)
						{
							simpleContextMenuEntryMetadata = new SimpleContextMenuEntryMetadata(Resources.ChangeSimulation);
						}
						else
						{
							simpleContextMenuEntryMetadata = new SimpleContextMenuEntryMetadata(Resources.Simulate);
						}
						// Category and order repeat the values in the export attribute, keeping
						// the entry in the same group and position.
						simpleContextMenuEntryMetadata.Category = "1Simulation";
						simpleContextMenuEntryMetadata.Order = 1.0;
						return simpleContextMenuEntryMetadata;
					}
				}
			}
			// Null metadata is returned whenever any of the checks fails.
			return null;
		}

		public bool IsVisible(IBaseNode[] nodes)
		{
			DeviceStatusMonitor deviceStatusMonitor;
			if (this.TryGetDeviceStatusMonitor(nodes, out deviceStatusMonitor))
			{
				GateDevice gateDevice = deviceStatusMonitor.Device as GateDevice;
				if (gateDevice != null)
				{
					if (gateDevice.SimulationType != null)
					{
						return true;
					}
				}
			}
			return false;
		}

		public void Execute(IBaseNode[] nodes)
		{
			IBaseNode[] array = nodes;
			int i = 0;
			// Each node is cast directly, so a node that is not a SimulationHelper would throw
			// InvalidCastException here.
			while (i < array.Length)
			{
				((SimulationHelper)array[i]).SelectSimulationDevice();
				i++;
			}
		}

		/// <summary>
		/// Yields the monitor only for a single selected SimulationHelper node whose Subject is a
		/// DeviceStatusMonitor; in every other case it sets the monitor to null and returns false.
		/// </summary>
		private bool TryGetDeviceStatusMonitor(IBaseNode[] nodes, out DeviceStatusMonitor monitor)
		{
			// An empty selection or one with two or more nodes fails here, which hides the entry.
			if (nodes.Count<IBaseNode>() != 1)
			{
				monitor = null;
				return false;
			}
			SimulationHelper node = nodes.First<IBaseNode>() as SimulationHelper;
			if (node == null)
			{
				monitor = null;
				return false;
			}
			DeviceStatusMonitor deviceStatusMonitor = node.Subject as DeviceStatusMonitor;
			if (deviceStatusMonitor == null)
			{
				monitor = null;
				return false;
			}
			monitor = deviceStatusMonitor;
			return true;
		}
	}
}
