#pragma warning disable 1591
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using DeviceExplorer;

namespace RemoveDeviceMenu
{
    /// <summary>   Provides a menu entry to remove a device from the project. </summary>
    [ExportContextMenuEntry(typeof(Resources), "_Remove", null, CategorySet = "0Custom", OrderSet = 1)]
    [Shared()]
    class RemoveDeviceMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        #region Constructors

        /// <summary>   Constructor. </summary>
        ///
        /// <param name="modeProvider"> The mode provider. </param>
        [ImportingConstructor]
        public RemoveDeviceMenuEntry(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>   Gets the sub items. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        ///
        /// <returns>   The sub items. </returns>
        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] nodes)
        {
            return null;
        }

        /// <summary>   Gets the internal meta data. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        ///
        /// <returns>   The internal meta data. </returns>
        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] nodes)
        {
            return null;
        }

        /// <summary>   Query if 'nodes' is visible. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        ///
        /// <returns>   True if visible, false if not. </returns>
        public bool IsVisible(IBaseNode[] nodes)
        {
            if (nodes.Count() != 1) return false;
            var node = nodes.First() as DeviceExplorerNode;
            if (node == null) return false;
            // May be null for other subject types. The check below covers that case.
            var statusMonitor = node.Subject as DeviceStatusMonitor;

            // A monitor with no attached device has nothing to remove.
            if (statusMonitor == null || statusMonitor.Device == null) return false;

            var device = statusMonitor.Device;
            // Options are looked up by the device's runtime type, so a derived device type gets
            // its own driver options.
            var driverConnectionOptions = DriverAssociations.GetConnectionOptions(device.GetType());
            // Devices whose supported disconnection is Permanent cannot be removed here. Any other
            // value leaves the entry visible.
            if (driverConnectionOptions.SupportedDisconnectionOptions == DriverConnectionOptions.DisconnectOptions.Permanent) return false;

            return true;
        }

        /// <summary>   Executes the given nodes. </summary>
        ///
        /// <param name="nodes">    The nodes. </param>
        public void Execute(IBaseNode[] nodes)
        {
            // Each node is cast directly, so a non-device node throws. All selected nodes are
            // removed even though visibility requires exactly one.
            foreach (var node in nodes)
                ((DeviceExplorerNode)node).RemoveDeviceFromProject();
        }
        #endregion
    }
}
