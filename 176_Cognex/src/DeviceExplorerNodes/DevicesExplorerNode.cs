/*
 * Builds and maintains the Devices branch of the explorer tree. Start subscribes to device
 * registration and then loads category nodes followed by every currently available device. Each
 * device node is placed under a dotted category path, and any missing intermediate nodes are
 * created. Node creation runs on the UI dispatcher inside Lock, and the devices dictionary, keyed
 * by UID, ensures a device is added only once. Devices registered later are created through a
 * background task, and Stop only detaches the event handler.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Diagnostics.Logging;

namespace DeviceExplorerNodes
{
    [Export(typeof(IDevService))]
    [Shared]
    internal partial class DevicesExplorerNode : ExplorerBaseNode, IDevService
    {
        #region Static fields and methods

        private static readonly ILogger logger = LogManager.GetLogger(typeof(DevicesExplorerNode));

        #endregion Static fields and methods

        /// <summary>
        /// Only stored and returned by SetEnabled and GetEnabled; nothing else in this class reads
        /// it.
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Walks a dotted path from this root, matching children by Text case-insensitively and
        /// creating any missing segment, so the lookup never fails. For example, "Cameras.GigE"
        /// finds or creates "Cameras" under the root, then "GigE" under that. An empty or null path
        /// returns the root itself.
        /// </summary>
        private ExplorerBaseNode FindNodeByPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return this;
            }
            ExplorerBaseNode parentNode = this;
            var nodes = path.Split('.');
            for (var i = 0; i < nodes.Length; i++)
            {
                var nodeName = nodes[i];
                ExplorerBaseNode childNode = null;
                foreach (ExplorerBaseNode node in parentNode.Children)
                {
                    if (node.Text.Equals(nodeName, StringComparison.OrdinalIgnoreCase))
                    {
                        childNode = node;
                        break;
                    }
                }
                if (childNode == null)
                {
                    // Missing segments become category nodes of the DeviceExplorer2 type, which
                    // differs from the DeviceExplorer type used for devices.
                    childNode = new DeviceExplorer2.DeviceExplorerNode(nodeName, ID, ModeProvider, Register);
                    parentNode.AddChild(childNode);
                }
                parentNode = childNode;
            }
            
            return parentNode;
        }

        private void LoadDevices()
        {
            // Categories are built first so that device nodes attach to prepared category nodes.
            CreateCategoryNodes();

            foreach (var deviceStatusMonitor in deviceTable.GetAvailableDevices())
            {
                try
                {
                    CreateNode(deviceStatusMonitor);
                }
                catch (Exception e)
                {
                    // A failing device is logged and skipped, so the remaining devices still load.
                    logger.InfoException(StringTable.chhsGqSSWp(3352), e);
                }
            }
        }

        private void CreateNode(DeviceStatusMonitor deviceStatusMonitor)
        {
            // Dispatcher.Invoke blocks the caller until the UI thread finishes, and any exception
            // thrown inside is rethrown to the caller.
            Application.Current.Dispatcher.Invoke(() =>
            {
                lock (Lock)
                {
                    // A UID that is already present is ignored, which makes repeated registration
                    // events harmless.
                    if (devices.ContainsKey(deviceStatusMonitor.UID))
                    {
                        return;
                    }
                    if (logger.IsTraceEnabled)
                    {
                        logger.Trace(StringTable.chhsGqSSWp(3452), deviceStatusMonitor.ToDisplayName());
                    }
                    DeviceExplorer.DeviceExplorerNode newDevice = new DeviceExplorer.DeviceExplorerNode(ID, deviceStatusMonitor, Name, ModeProvider, Register, ShowMessage, OnInformationSet);
                    // The parent category comes from the address when one is present, otherwise
                    // from the driver details of the device's runtime type. A monitor with neither
                    // is rejected.
                    if (deviceStatusMonitor.Address != null)
                    {
                        FindNodeByPath(DriverAssociations.GetPath(deviceStatusMonitor.Address.DeviceCategory)).AddChild(newDevice);
                    }
                    else if (deviceStatusMonitor.Device != null)
                    {
                        string deviceCategory = null, driverQualifiedName = null;
                        DriverAssociations.GetDriverDetails(deviceStatusMonitor.Device.GetType(), ref deviceCategory, ref driverQualifiedName);
                        FindNodeByPath(DriverAssociations.GetPath(deviceCategory)).AddChild(newDevice);
                    }
                    else
                    {
                        throw new NotSupportedException(StringTable.chhsGqSSWp(3506));
                    }

                    // The UID is recorded only after the node is attached, so a failure above
                    // leaves nothing in the dictionary.
                    devices.Add(deviceStatusMonitor.UID, newDevice);
                }
            });
        }

        private void DeviceRegistered(object sender, DeviceStatusEventArgs e)
        {
            // This runs off the event thread. Exceptions from CreateNode here are not caught by
            // LoadDevices' handler.
            TaskManager.StartNew(() => CreateNode(e.DeviceStatus), "Device update");
        }

        private void CreateCategoryNodes()
        {
            // This local variable shadows the devices dictionary field within this method.
            var devices = DriverAssociations.GetDeviceCategories();
            foreach (var device in devices)
            {
                try
                {
                    var path = DriverAssociations.GetPath(device);
                    // An empty path returns this root, which fails the cast and is skipped.
                    var node = FindNodeByPath(path) as DeviceExplorer2.DeviceExplorerNode;
                    if (node != null)
                        node.GetChildNodeNames().Add(device);
                }
                catch (KeyNotFoundException ex)
                {
                    logger.TraceException("Device category not found", ex);
                }
            }
        }

        #region IDevService Members

        /// <summary>
        /// Gets the custom index.
        /// </summary>
        /// <value>The custom index.</value>
        public override double CustomIndex => Index;

        public override string Description => Resources.ConnectAddExternalDevices;

        public bool GetEnabled()
        {
            return enabled;
        }

        public void SetEnabled(bool value)
        {
            enabled = value;
        }

        public override string HelpTopic => StringTable.chhsGqSSWp(282);

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Images/connect.png"));

        public int Index => 7;

        public override string Text => Resources.Devices;

        /// <summary>
        /// Determines whether the specified sender can drop.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>
        ///   <c>true</c> if the specified sender can drop; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanDrop(DragEventArgs sender)
        {
            return false;
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        /// <summary>
        /// Finds the UID by reverse lookup on node equality and removes only that dictionary entry.
        /// The node stays in the tree, and an unknown node is ignored.
        /// </summary>
        public void RemoveDeviceEntries(DeviceExplorer.DeviceExplorerNode device)
        {
            var deviceKvp = devices.Where(kvp => kvp.Value.Equals(device));
            var key = deviceKvp.Select(kvp => kvp.Key).FirstOrDefault();
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            devices.Remove(key);
        }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start()
        {
            // The handler is attached before loading, so devices that register during the load are
            // not missed, and the UID check drops any overlap.
            deviceTable.DeviceRegistered += DeviceRegistered;
            LoadDevices();
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            // Existing nodes and dictionary entries are kept, and only new registrations stop
            // being tracked.
            deviceTable.DeviceRegistered -= DeviceRegistered;
        }

        #endregion IDevService Members
    }
}
