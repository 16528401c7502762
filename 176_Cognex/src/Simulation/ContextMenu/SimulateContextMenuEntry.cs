/*
 * Adds a device explorer context-menu entry that starts editing a device's simulation. The entry
 * applies only when exactly one node is selected, its Subject is a DeviceStatusMonitor, and that
 * monitor's Device is a GateDevice with a non-null SimulationType. IsVisible and
 * GetInternalMetaData both apply this check through TryGetDeviceStatusMonitor. The label depends
 * on SimulationEnabled, and Execute passes each selected node to EditSimulation.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer;

namespace Simulation.ContextMenu
{
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), "_SelectSimulation", null, OrderSet = 1.0, CategorySet = "1Simulation")]
	internal class SimulateContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		/// <summary>
		/// The composition container supplies the mode provider, which is passed on to the base
		/// class.
		/// </summary>
		[ImportingConstructor]
		public SimulateContextMenuEntry(IDevEnvModeProvider c)
			: base(c)
		{
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] c)
		{
			// Returns null rather than an empty sequence, since this entry defines no sub-items.
			return null;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] c)
		{
			DeviceStatusMonitor deviceStatusMonitor;
			if (!this.TryGetDeviceStatusMonitor(c, out deviceStatusMonitor))
			{
				// Null metadata covers a multi-node selection, a non-device node and a device
				// without a simulation type.
				return null;
			}
			GateDevice gateDevice = deviceStatusMonitor.Device as GateDevice;
			if (gateDevice == null || gateDevice.SimulationType == null)
			{
				return null;
			}
			// An enabled simulation gets the ChangeSimulation label and any other gets Simulate.
			// Both use the same category and order 1.0.
			if (gateDevice.SimulationEnabled)
			{
				SimpleContextMenuEntryMetadata oContextMenuEntryMetadata = new SimpleContextMenuEntryMetadata(Resources.ChangeSimulation)
				{
					Category = StringTable.GetString(3426)
				};
				oContextMenuEntryMetadata.Order = 1.0;
				return oContextMenuEntryMetadata;
			}
			SimpleContextMenuEntryMetadata oContextMenuEntryMetadata2 = new SimpleContextMenuEntryMetadata(Resources.Simulate)
			{
				Category = StringTable.GetString(3426),
				Order = 1.0
			};
			return oContextMenuEntryMetadata2;
		}

		public bool IsVisible(IBaseNode[] c)
		{
			DeviceStatusMonitor deviceStatusMonitor;
			if (!this.TryGetDeviceStatusMonitor(c, out deviceStatusMonitor))
			{
				return false;
			}
			GateDevice gateDevice = deviceStatusMonitor.Device as GateDevice;
			// Repeats the GateDevice and SimulationType checks from GetInternalMetaData, so
			// visibility and metadata agree.
			return gateDevice != null && gateDevice.SimulationType != null;
		}

		public void Execute(IBaseNode[] c)
		{
			// Calls EditSimulation on every node in the array, casting each one to
			// DeviceExplorerNode.
			using (IEnumerator<IBaseNode> enumerator = c.AsEnumerable<IBaseNode>().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IBaseNode baseNode = enumerator.Current;
					DeviceExplorerNode baseNode2 = (DeviceExplorerNode)baseNode;
					baseNode2.EditSimulation();
				}
			}
		}

		private bool TryGetDeviceStatusMonitor(IBaseNode[] c, out DeviceStatusMonitor d)
		{
			// Requires exactly one node. An empty or multi-node selection returns false with d set
			// to null.
			if (c.Count<IBaseNode>() != 1)
			{
				d = null;
				return false;
			}
			IBaseNode baseNode = c.First<IBaseNode>();
			DeviceExplorerNode baseNode2 = baseNode as DeviceExplorerNode;
			if (baseNode2 == null)
			{
				d = null;
				return false;
			}
			// The as-cast yields null when Subject is not a DeviceStatusMonitor, which makes the
			// result false.
			d = (baseNode2.Subject as DeviceStatusMonitor);
			return d != null;
		}
	}
}
