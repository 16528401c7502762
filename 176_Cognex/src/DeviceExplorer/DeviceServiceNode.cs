#pragma warning disable CS0436
namespace DeviceExplorer
{
    using System;
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Designer.Devices;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// This provides the device list in the explorer.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    internal partial class DeviceServiceNode : ExplorerBaseNode, IDevService
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger logger = LogManager.GetLogger(typeof(DeviceServiceNode));

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index => 7;

        /// <inheritdoc/>
        public override double CustomIndex => this.Index;

        /// <inheritdoc/>
        public override string HelpTopic => StringResources.Devices_IDE_Topic_Device_Service;

        /// <inheritdoc/>
        public override string Text => Cognex.Designer.Devices.IDE.Properties.Resources.Devices;

        /// <inheritdoc/>
        public override string Description => Cognex.Designer.Devices.IDE.Properties.Resources.ConnectAddExternalDevices;

        /// <inheritdoc/>
        public override ImageSource Icon => Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Media/Device.ico"));

        /// <summary>
        /// Gets whether the service is enabled.
        /// </summary>
        /// <returns><c>true</c> if enabled; otherwise <c>false</c>.</returns>
        public bool IsEnabled()
        {
            return this.isEnabled;
        }

        /// <summary>
        /// Sets whether the service is enabled.
        /// </summary>
        /// <param name="value">The new value.</param>
        public void SetEnabled(bool value)
        {
            this.isEnabled = value;
        }

        /// <inheritdoc />
        public void Start()
        {
            this.deviceTable.DeviceRegistered += this.DeviceServiceOnDeviceRegistered;
            this.AddDevices();
        }

        /// <inheritdoc />
        public void Stop()
        {
            this.deviceTable.DeviceRegistered -= this.DeviceServiceOnDeviceRegistered;
        }

        /// <inheritdoc/>
        public override bool CanHaveChildren()
        {
            return true;
        }

        /// <summary>
        /// Removes the device node from the connections.
        /// </summary>
        /// <param name="deviceNode">The device node.</param>
        public void RemoveDevice(DeviceNodeEntry deviceNode)
        {
            // Matches by value equality, so an entry that is not in the table leaves the table
            // unchanged. Only the key is removed; the node stays wherever it sits in the tree.
            string item = this.connections.Where(kvp => kvp.Value.Equals(deviceNode)).Select(kvp => kvp.Key).FirstOrDefault();
            if (!string.IsNullOrEmpty(item))
            {
                this.connections.Remove(item);
            }
        }

        /// <summary>
        /// Devices the service on device registered.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DeviceStatusEventArgs" /> instance containing the event data.</param>
        private void DeviceServiceOnDeviceRegistered(object sender, DeviceStatusEventArgs e)
        {
            // Registration events are handed to a background task so the raising thread does not
            // wait for the dispatcher. Any exception thrown by AddDevice surfaces in that task,
            // not in the event raiser.
            TaskManager.StartNew(() => this.AddDevice((DeviceStatusMonitor)e.DeviceStatus), "Registering new device...");
        }

        /// <summary>
        /// Adds the device categories and the available devices.
        /// </summary>
        private void AddDevices()
        {
            var categories = DriverAssociations.GetDeviceCategories();
            foreach (var category in categories)
            {
                try
                {
                    var path = DriverAssociations.GetPath(category);
                    // An empty path returns this service node, which is not a DeviceNode and is
                    // skipped.
                    var drivers = this.FindByPath(path) as DeviceNode;
                    if (drivers != null)
                        drivers.GetCategories().Add(category);
                }
                catch (KeyNotFoundException ex)
                {
                    logger.TraceException("Unable to find data providers for a device category", ex);
                }
            }

            // Runs after the categories so their folders already exist; a failure for one device
            // is logged and the remaining devices are still added.
            foreach (var deviceStatus in this.deviceTable.GetAvailableDevices())
            {
                try
                {
                    this.AddDevice(deviceStatus);
                }
                catch (Exception ex)
                {
                    logger.InfoException("Unable to find data providers for ", ex);
                }
            }
        }

        /// <summary>
        /// Adds the device.
        /// </summary>
        /// <param name="deviceStatus">The device statue.</param>
        private void AddDevice(DeviceStatusMonitor deviceStatus)
        {
            // Invoke blocks the calling thread until the tree is updated, so nodes are only ever
            // added on the interface thread. Calling this from the interface thread runs the body
            // inline.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Start and the registration handler can both reach this point for the same
                // device; the lock and the key check keep one entry per UID.
                lock (this.syncRoot)
                {
                    if (this.connections.ContainsKey(deviceStatus.UID))
                    {
                        // A device already shown is skipped, so a repeated registration does not
                        // create a duplicate node.
                        return;
                    }

                    if (logger.IsTraceEnabled)
                    {
                        logger.Trace("Adding/Updating Device {0} in the device explorer", deviceStatus.ToDisplayName());
                    }

                    var deviceNode = new DeviceNodeEntry(this.childHelpTopic, deviceStatus, this.ModeProvider, this.Register, this.connectionService);
                    // Devices with an address are filed under their category; otherwise the folder
                    // comes from the driver details of the device type.
                    if (deviceStatus.Address != null)
                    {
                        this.FindByPath(DriverAssociations.GetPath(deviceStatus.Address.DeviceCategory)).AddChild(deviceNode);
                    }
                    else
                    {
                        if (deviceStatus.Device == null)
                        {
                            // With neither an address nor a device there is no way to place the
                            // node, so it is not added and the UID stays unrecorded.
                            throw new NotSupportedException("Unsupported device type");
                        }

                        string path = null;
                        string category = null;
                        DriverAssociations.GetDriverDetails(deviceStatus.Device.GetType(), ref path, ref category);
                        this.FindByPath(DriverAssociations.GetPath(path)).AddChild(deviceNode);
                    }

                    // Recorded only after the node is placed, so a throw above leaves no stale key
                    // and a later registration can retry.
                    this.connections.Add(deviceStatus.UID, deviceNode);
                }
            });
        }

        /// <summary>
        /// Finds the node by path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The node at the end of path (last item) or this.</returns>
        private ExplorerBaseNode FindByPath(string path)
        {
            // Null or empty paths place items directly under this node.
            if (string.IsNullOrEmpty(path))
            {
                return this;
            }

            ExplorerBaseNode nextItem = this;
            // Each dot-separated segment is one folder level, matched case-insensitively against
            // existing child text. For example, "A.b" reuses a child named "a" and then finds or
            // creates "b" beneath it.
            foreach (var nextPath in path.Split('.'))
            {
                var targetItem = nextItem.Children.Cast<ExplorerBaseNode>().FirstOrDefault(baseNode => baseNode.Text.Equals(nextPath, StringComparison.OrdinalIgnoreCase));
                if (targetItem == null)
                {
                    // Missing folders are created on demand, so any path always resolves to a
                    // node.
                    targetItem = new DeviceNode(nextPath, this.childHelpTopic, this.ModeProvider, this.Register);
                    nextItem.AddChild(targetItem);
                }

                nextItem = targetItem;
            }

            return nextItem;
        }
    }
}
