/*
 * Adds a Disconnect context-menu entry with no sub-items, shown only when exactly one device node
 * is selected and its monitor holds a device; Execute disconnects the selected nodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace DeviceDisconnectionMenus
{
    [ExportContextMenuEntry(CategorySet = "0Custom", HeaderSet = "_Disconnect", OrderSet = 1)]
    class DisconnectDeviceMenuEntry : IBaseNodeContextMenuEntry
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] e)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] e)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsVisible(IBaseNode[] e)
        {
            // Empty or multiple selections hide the entry; the as-casts also hide it for a
            // non-device node or a Subject of another type.
            if (e.Count() != 1)
            {
                return false;
            }

            var o = e.First() as Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal.DeviceNode;
            if (o != null)
            {
                var p = o.Subject as Cognex.Designer.Devices.Internal.DeviceStatusMonitor;

                return p != null && p.Device != null;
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
            var p = e;
            // Execute loops over every node, though IsVisible admits only one; the direct cast
            // throws if any element is not a device node.
            for (var @as = 0; @as < p.Length; @as++)
            {
                var o = (Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal.DeviceNode)p[@as];
                o.Disconnect();
            }
        }
    }
}
