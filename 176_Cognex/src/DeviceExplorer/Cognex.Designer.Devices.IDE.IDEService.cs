/*
 * Builds and maintains the Devices branch of an explorer tree, with one node per device grouped
 * under category nodes. Start subscribes to device registrations and then seeds the tree from the
 * driver categories and the devices already available; Stop only unsubscribes. Each device becomes
 * a DeviceNode placed under a category node found or created by walking a dot-separated path.
 * nodesByKey maps a device UID to its node and is read and written under _syncRoot on the UI
 * dispatcher, so a UID gets at most one node.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Diagnostics.Logging;
using DeviceExplorer2;
using DeviceParameterNodes;

namespace DeviceExplorer
{
    [Shared]
    [Export(typeof(IDevService))]
    internal partial class DevicesNode : ExplorerBaseNode, IDevService
    {
        // \cond skip internal methods
        private static readonly ILogger logger = LogManager.GetLogger(typeof(DevicesNode));

        /// <summary>
        /// Only stored and returned through GetActive and SetActive; nothing else here reads it.
        /// </summary>
        private bool isActive;

        public bool GetActive()
        {
            return isActive;
        }

        public void SetActive(bool active)
        {
            isActive = active;
        }

        public int Index
        {
            get { return 7; }
        }

        /// <summary>
        /// The fixed Index of 7 is also this node's ordering value.
        /// </summary>
        public override double CustomIndex
        {
            get { return Index; }
        }

        public override string HelpTopic
        {
            get { return IDEService.DEVICES_HELP; }
        }
        public override string Text
        {
            get { return Cognex.Designer.Devices.IDE.Properties.Resources.Devices; }
        }
        public override string Description
        {
            get { return Cognex.Designer.Devices.IDE.Properties.Resources.ConnectAddExternalDevices; }
        }
        public override ImageSource Icon
        {
            get { return Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri(Cognex.Designer.Themes.Images.DeviceNode)); }
        }

        public void Start()
        {
            // Subscribing before seeding means a device registered during InitDeviceExplorer is
            // not missed, and the UID check in AddDeviceNodeToExplorer keeps it from being added
            // twice.
            _localDeviceService.DeviceRegistered += DeviceRegistered;
            this.InitDeviceExplorer();
        }

        public void Stop()
        {
            // Nodes already in the tree stay; only future registrations are ignored.
            _localDeviceService.DeviceRegistered -= DeviceRegistered;
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        public void UpdateDeviceEntry(DeviceNode deviceNode)
        {
            // Linear search by node equality; FirstOrDefault gives null when the node is not
            // mapped, which the next check turns into a no-op.
            string key = nodesByKey.Where(kvp => kvp.Value.Equals(deviceNode)).Select(kvp => kvp.Key).FirstOrDefault();
            if (!string.IsNullOrEmpty(key))
            {
                // Only the UID mapping is dropped, so a later registration with that UID can add a
                // node again.
                nodesByKey.Remove(key);
            }
        }

        private void DeviceRegistered(object sender, DeviceStatusEventArgs e)
        {
            // The handler returns at once; the work runs as a background task, which then marshals
            // to the UI thread itself.
            TaskManager.StartNew(() => AddDeviceNodeToExplorer(e.DeviceStatus), "Add Device Node");
        }

        private void InitDeviceExplorer()
        {
            var devicesPath = DriverAssociations.GetDeviceCategories();
            foreach (var devicePath in devicesPath)
            {
                try
                {
                    string categoryName = DriverAssociations.GetPath(devicePath);
                    // GetNode creates any missing category nodes along the path, so every category
                    // exists even before it has devices.
                    DeviceParametersNode categoryNode = GetNode(categoryName) as DeviceParametersNode;
                    if (categoryNode != null)
                        categoryNode.CompatibleTypeNames().Add(devicePath);
                }
                catch (System.Collections.Generic.KeyNotFoundException ex)
                {
                    // A category whose lookup fails is logged and skipped, and the loop goes on
                    // with the rest.
                    logger.TraceException("Resource could not be found", ex);
                }
            }

            var deviceEntries = _localDeviceService.GetAvailableDevices();
            foreach (var device in deviceEntries)
            {
                try
                {
                    // A device that fails to add, such as one with neither an address nor a device
                    // object, is logged and the other devices are still added.
                    AddDeviceNodeToExplorer(device);
                }
                catch (System.Exception ex)
                {
                    logger.InfoException(Cognex.Designer.Devices.IDE.Properties.Resources.DeviceServiceCouldNotAdd, ex);
                }
            }
        }

        private void AddDeviceNodeToExplorer(DeviceStatusMonitor deviceStatus)
        {
            // Invoke runs synchronously, so an exception thrown inside reaches the caller.
            Application.Current.Dispatcher.Invoke(() =>
            {
                lock (_syncRoot)
                {
                    // A UID already mapped means its node exists, so nothing is added.
                    if (nodesByKey.ContainsKey(deviceStatus.UID))
                    {
                        return;
                    }

                    if (logger.IsTraceEnabled)
                    {
                        logger.Trace("Device {0} is already on add list in device explorer.", deviceStatus.ToDisplayName());
                    }

                    DeviceNode deviceNode;
                    string driverName = null;
                    string path = null;

                    deviceNode = new DeviceNode(_explorerContext, deviceStatus, ModeProvider, Register, this._deviceRootExplorerNode);

                    // Without an address the category comes from the driver registered for the
                    // device's runtime type; otherwise the address names the category directly.
                    if (deviceStatus.Address == null)
                    {
                        if (deviceStatus.Device == null)
                        {
                            throw new NotSupportedException(Cognex.Designer.Devices.IDE.Properties.Resources.DeviceSercieObjectNull);
                        }
                        DriverAssociations.GetDriverDetails(deviceStatus.Device.GetType(), ref driverName, ref path);
                        GetNode(DriverAssociations.GetPath(driverName)).AddChild(deviceNode);
                    }
                    else
                    {
                        GetNode(DriverAssociations.GetPath(deviceStatus.Address.DeviceCategory)).AddChild(deviceNode);
                    }

                    // The UID is recorded only after the node is placed, so if placement throws
                    // nothing is recorded and a later attempt can retry.
                    nodesByKey.Add(deviceStatus.UID, deviceNode);
                }
            });
        }
        /// <summary>
        /// Walks a dot-separated path from this node, creating missing levels. For "A.B" it looks
        /// among this node's children for one whose Text is "A", ignoring case, and adds a
        /// DeviceParametersNode named "A" if none matches. It then does the same for "B" under that
        /// node and returns the "B" node. A null or empty path returns this node.
        /// </summary>
        private ExplorerBaseNode GetNode(string path)
        {
            ExplorerBaseNode containerNode;
            ExplorerBaseNode node = null;
            if (string.IsNullOrEmpty(path))
            {
                return this;
            }

            string[] names = path.Split('.');
            containerNode = this;
            foreach (string name in names)
            {
                // Reset on each segment so a match from the previous level is not reused.
                node = null;
                foreach (var child in containerNode.Children)
                {
                    if (!((ExplorerBaseNode)child).Text.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    node = (ExplorerBaseNode)child;
                    break;
                }

                if (node == null)
                {
                    node = new DeviceParametersNode(name, _explorerContext, this.ModeProvider, this.Register);
                    containerNode.AddChild(node);
                }

                containerNode = node;
            }

            return node;
        }
        // \endcond skip internal methods
    }
}
