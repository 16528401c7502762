namespace DeviceMenus.Removal
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.ContextMenu;

    using DEP = Cognex.Designer.Devices.IDE.Properties.Resources;

#pragma warning disable CS1591 // missing xmlcomment
    /// <summary>
    /// Exported as a shared menu entry in the "0Custom" category; its label comes from the
    /// "_Remove" resource of DEP.
    /// </summary>
    [SuppressMessage("Microsoft.MethodNaming", "CA1716:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Framework requirement')]")]
    [ExportContextMenuEntry(typeof(DEP), "_Remove", null, OrderSet = 1, CategorySet = "0Custom")]
    [Shared]
    internal class RemoveDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [System.Composition.ImportingConstructor]
        public RemoveDeviceMenuEntry(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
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
            // Only a single selection is offered, so a multi-node selection never reaches Execute
            // through this check.
            if (selectedNodes.Count() != 1)
            {
                return false;
            }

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

            // A monitor without a device hides the entry, so the cast and the driver lookup below
            // never run on null.
            if (monitor.Device == null)
            {
                return false;
            }

            var device = (IDevice)monitor.Device;
            // Disconnection rules come from the driver association of the device's runtime type,
            // not from the device instance.
            var connectionOptions = DriverAssociations.GetConnectionOptions(device.GetType());

            // A driver that requires disconnecting first allows removal only once the device is
            // disconnected; while it is connected the entry is hidden.
            if (connectionOptions.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.RequiresDisconnect
                && device.IsConnected)
            {
                return false;
            }

            // Any other option than NotSupported shows the entry.
            return connectionOptions.SupportedDisconnectionOptions != DriverConnectionOptions.DisconnectOptions.NotSupported;
        }

        /// <summary>
        /// Execute the menu entry.
        /// </summary>
        /// <param name="selectedNodes">nodes</param>
        public void Execute(IBaseNode[] selectedNodes)
        {
            // Casts without checking, relying on IsVisible having admitted only a DeviceNodeEntry.
            foreach (var node in selectedNodes)
            {
                ((DeviceNodeEntry)node).RemoveDevice();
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
