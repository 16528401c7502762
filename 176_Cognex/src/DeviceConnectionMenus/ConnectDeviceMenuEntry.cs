/*
 * Adds a Connect context-menu entry shown for one device node whose monitor has no device. If the
 * device category has several associated drivers, GetSubItems offers one sub-item per driver that
 * connects with it; otherwise Execute connects without naming a driver. Both methods look up
 * drivers the same way, which keeps that choice consistent.
 */
using System;
using Cognex.Designer.Devices.Internal;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Resources;

namespace DeviceConnectionMenus
{
    [ExportContextMenuEntry(CategorySet = "0Custom", HeaderSet = "_Connect", OrderSet = 1)]
    class ConnectDeviceMenuEntry : IBaseNodeContextMenuEntry
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] e)
        {
            if (e.Count() != 1)
            {
                return null;
            }

            var o = e.First() as DeviceModels.DeviceNode;
            if (o == null)
            {
                return null;
            }

            var p = (Cognex.Designer.Devices.Internal.DeviceStatusMonitor)o.Subject;
            if (p.Address == null)
            {
                return null;
            }

            var @as = Cognex.Designer.Devices.DriverAssociations.GetDrivers(p.Address.DeviceCategory);
            // Null means no sub-items for zero or one driver; Execute handles that case by
            // connecting without naming a driver.
            if (@as.Length <= 1)
            {
                return null;
            }

            var au = new List<IBaseNodeContextMenuEntry>();
            for (var av = @as.GetLowerBound(0); av <= @as.GetUpperBound(0); av++)
            {
                var aw = @as[av];
                // aw is declared inside the loop, so each lambda captures its own driver rather
                // than the last one.
                Action<IBaseNode[]> ax = node => o.Connect(aw);
                // The sub-item caption is string 82 formatted with the driver name.
                var ay = new SimpleContextMenuEntryMetadata(string.Format(StringTable.OV3monZ9Sf(82), aw));
                var az = new DynamicBaseNodeContextMenuEntry(ax, ay);
                au.Add(az);
            }

            return au;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] e)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsVisible(IBaseNode[] e)
        {
            if (e.Count() != 1)
            {
                return false;
            }

            var o = e.First() as DeviceModels.DeviceNode;
            if (o != null)
            {
                var p = (o.Subject as Cognex.Designer.Devices.Internal.DeviceStatusMonitor);
                // The entry is visible only for a device node whose monitor has no device, the
                // opposite of the Disconnect entry's test.
                return p != null && p.Device == null;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEnabled(IBaseNode[] e)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute(IBaseNode[] e)
        {
            var o = (DeviceModels.DeviceNode)e.First();
            var p = (Cognex.Designer.Devices.Internal.DeviceStatusMonitor)o.Subject;
            if (p.Address == null)
            {
                return;
            }

            var @as = (string[])Cognex.Designer.Devices.DriverAssociations.GetDrivers(p.Address.DeviceCategory);
            // With several drivers nothing happens here; connecting is left to the per-driver
            // sub-items.
            if (@as.Length <= 1)
            {
                o.Connect();
            }
        }
    }
}
