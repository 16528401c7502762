using System;
using System.Collections.Generic;
using System.Linq;
using System.Composition;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer;

namespace DisableSimulationMenu
{
   /// <summary>"Disable Simulation", is exposed as a context menu.</summary>
   [Shared]
   [ExportContextMenuEntry(typeof(Resources), "_DisableSimulation", null, OrderSet = 1.0, CategorySet = "1Simulation")]
   class DisableSimulationMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
   {
      /// <summary>Get the sub entries; this entry has none.</summary>
      /// <param name="nodes">All <see cref="IBaseNode"/> that are selected.</param>
      /// <returns>Always <c>null</c>.</returns>
      /// <remarks>This is a shared instance, do <b>not</b> store state in instance members (use <paramref name="nodes"/> for this).</remarks>
      public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes) { return null; }

      /// <summary>Get a <see cref="ContextMenuEntryMetadata"/> object; this entry has none.</summary>
      /// <param name="nodes">All <see cref="IBaseNode"/> that are selected.</param>
      /// <returns>Always <c>null</c>.</returns>
      /// <remarks>This is a shared instance, do <b>not</b> store state in instance members (use <paramref name="nodes"/> for this).</remarks>
      public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes) { return null; }

      /// <summary>Determine whether this menu item is visible.</summary>
      /// <param name="nodes">All <see cref="IBaseNode"/> that are selected.</param>
      /// <returns><c>true</c> if the device has simulation enabled or <c>false</c> else.</returns>
      /// <remarks>This is a shared instance, do <b>not</b> store state in instance members (use <paramref name="nodes"/> for this).</remarks>
      public bool IsVisible(IBaseNode[] nodes)
      {
         // exactly one node must be there
         if (nodes.Count() != 1) return false;

         // this must be a DeviceNode
         DeviceNode deviceNode =   nodes.First() as DeviceNode;
         // A node other than a DeviceNode hides the entry, so Execute only ever sees device nodes
         // when shown through this check.
         if (deviceNode == null) return false;// not a device item
         // The subject may be some other type; the null-conditional access below then yields no
         // device and hides the entry.
         DeviceStatusMonitor monitor = deviceNode.Subject as DeviceStatusMonitor;

         // must have a simulation defined and have it enabled
         GateDevice device = monitor?.Device as GateDevice;
         // A device without a simulation type cannot have its simulation disabled, so the entry
         // stays hidden even if the flag is set.
         if (device == null || device.SimulationType == null) return false;
         // The comparison with true treats a null flag the same as false.
         return (device.SimulationEnabled == true);
      }

      /// <summary>Disable the simulation on the specified <paramref name="nodes">nodes</paramref>.</summary>
      /// <param name="nodes">All <see cref="IBaseNode"/> that are selected.</param>
      /// <remarks>This is a shared instance, do <b>not</b> store state in instance members (use <paramref name="nodes"/> for this).</remarks>
      public void Execute(IBaseNode[] nodes)
      {
         // disable simulation on selected nodes
         foreach (DeviceNode node in nodes)
            node.ClearSimulationDevice();
      }
   }
} // namespace DisableSimulationMenu
