/*
 * Builds and maintains the device tree in the explorer, with category nodes taken from driver
 * associations and one entry node per available or newly registered device. Start subscribes to
 * registration events and then fills the tree, and Stop only unsubscribes. Each device goes
 * through AddOrRefreshDeviceNode, which runs on the UI dispatcher under a lock. It files the
 * device under a dotted path resolved by EnsurePath and records it in the connections map keyed by
 * UID. That map is how repeated registrations of one UID are ignored and how RegisterDeviceNode
 * drops an entry.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Themes;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using DeviceNodes;
using DeviceParameters;
using Properties = Cognex.Designer.Devices.IDE.Properties;
namespace DeviceExplorer
{
    [Export(typeof(IDevService))]
    [Shared]
    internal partial class DeviceRootNode : ExplorerBaseNode,IDevService
    {
        private static ILogger logger = LogManager.GetLogger(typeof(DeviceRootNode));

        public bool GetExpanded()
        {
            return isExpanded;
        }

        public void SetExpanded(bool expanded)
        {
            isExpanded = expanded;
        }

        #region IDevService implementation

        /// <summary>
        /// CustomIndex returns this same value, so both properties always report an identical
        /// position.
        /// </summary>
        public int Index
        {
            get
            {
                return 7;
            }
        }

        public override double CustomIndex
        {
            get { return Index; }
        }

        public override string HelpTopic
        {
            get { return "intro_external_devices_adding"; }
        }

        public override string Text
        {
            get { return Properties.Resources.Devices; }
        }
        
        public override string Description
        {
            get { return Properties.Resources.ConnectAddExternalDevices; }
        }

        public override System.Windows.Media.ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri(Images.DeviceNode));
            }
        }
        
        /// <summary>
        /// Subscribing before the initial refresh means a device registered while RefreshNodes runs
        /// is still handled, and the UID check in AddOrRefreshDeviceNode turns any duplicate into a
        /// no-op.
        /// </summary>
        public void Start()
        {
            deviceTable.DeviceRegistered += OnDeviceRegistered;
            RefreshNodes();
        }

        /// <summary>
        /// Only the event handler is detached; nodes and connection entries already built stay in
        /// place.
        /// </summary>
        public void Stop()
        {
            deviceTable.DeviceRegistered -= OnDeviceRegistered;
        }

        public override bool CanHaveChildren()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Removes the connection held by a device node.
        /// </summary>
        public void RegisterDeviceNode(DeviceEntry deviceNode)
        {
            // This is a linear search over the values, and only the first matching UID is removed.
            string key = connections.FirstOrDefault(kvp => kvp.Value.Equals(deviceNode)).Key;
            if (!string.IsNullOrEmpty(key))
            {
                connections.Remove(key);
            }
        }

        /// <summary>
        /// OnDeviceRegistered. Call back for device registeration.
        /// </summary>
        private void OnDeviceRegistered(object sender, DeviceStatusEventArgs e)
        {
            // The node work is handed to a background task, which then blocks on the UI dispatcher
            // inside AddOrRefreshDeviceNode.
            TaskManager.StartNew(() => AddOrRefreshDeviceNode(e.DeviceStatus), "Device registration");
        }

        /// <summary>
        /// RefreshNodes
        /// </summary>
        private void RefreshNodes()
        {
            // Category nodes are created before any device is added, so devices later find their
            // parent paths already present.
            foreach (var category in DriverAssociations.GetDeviceCategories())
            {
                try
                {
                    string path = DriverAssociations.GetPath(category);
                    // For an empty path, EnsurePath returns this root node, which is not a
                    // DeviceParameterNode, so the cast gives null and the category is skipped.
                    DeviceParameterNode categoryNode = EnsurePath(path) as DeviceParameterNode;
                    if (categoryNode != null)
                        categoryNode.GetCompatibleTypeNames().Add(category);
                }
                catch (KeyNotFoundException knfe)
                {
                    // A category with no known path is logged and skipped, so the remaining
                    // categories are still processed.
                    logger.TraceException("Category Not Found", knfe);
                }
            }

            foreach (DeviceStatusMonitor deviceStatus in deviceTable.GetAvailableDevices())
            {
                try
                {
                    AddOrRefreshDeviceNode(deviceStatus);
                }
                catch(Exception ex)
                {
                    // A failure for one device, including a NotSupportedException rethrown by
                    // Dispatcher.Invoke, is logged and the loop continues with the next device.
                    logger.InfoException("Failed to refresh device", ex);
                }
            }
        }

        private void AddOrRefreshDeviceNode(DeviceStatusMonitor deviceStatus)
        {
            // Invoke is synchronous, so the caller waits until the node is attached, and the tree
            // is only changed on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                lock (syncRoot)
                {
                    // An already-known UID returns at once without building or moving a node.
                    if (connections.ContainsKey(deviceStatus.UID))
                    {
                        return;
                    }
                    if (logger.IsTraceEnabled)
                    {
                        logger.Trace("Refreshing devices for '{0}'", deviceStatus.ToDisplayName());
                    }
                    DeviceEntry dn = new DeviceEntry(subject, deviceStatus, ModeProvider, Register);
                    if (deviceStatus.Address != null)
                    {
                        // A device with an address is filed under its address category's path.
                        ExplorerBaseNode parentNode = EnsurePath(DriverAssociations.GetPath(deviceStatus.Address.DeviceCategory));
                        parentNode.AddChild(dn);
                    }
                    else if (deviceStatus.Device != null)
                    {
                        string driver = null;
                        string categoy = null;
                        // Without an address, the path comes from the driver name resolved for the
                        // device's runtime type, and the returned category is not used.
                        DriverAssociations.GetDriverDetails(deviceStatus.Device.GetType(), ref driver, ref categoy);
                        ExplorerBaseNode parentNode = EnsurePath(DriverAssociations.GetPath(driver));
                        parentNode.AddChild(dn);
                    }
                    else
                    {
                        throw new NotSupportedException("Device status has neither an address nor a device.");
                    }
                    // The entry is recorded only after AddChild succeeds, so a throw above leaves
                    // no connection behind.
                    connections.Add(deviceStatus.UID, dn);
                }
            });
        }

        /// <summary>
        /// EnsurePath
        /// </summary>
        private ExplorerBaseNode EnsurePath(string path)
        {
            ExplorerBaseNode result = this;

            if (!string.IsNullOrEmpty(path))
            {
                result = null;
                // Each dot-separated segment is one tree level. For example, "Cameras.GigE" finds
                // or creates "Cameras" under the root, then "GigE" under that, and returns the
                // "GigE" node.
                string[] nodes = path.Split('.');
                ExplorerBaseNode root = this;
                foreach (string node in nodes)
                {
                    result = null;
                    foreach (ExplorerBaseNode childNode in ((Cognex.Designer.IDE.Explorer.BaseNode)root).Children)
                    {
                        // Existing nodes are matched by display text ignoring case, so "gige"
                        // reuses a node titled "GigE".
                        if (childNode.Text.Equals(node, StringComparison.OrdinalIgnoreCase))
                        {
                            result = childNode;
                            break;
                        }
                    }
                    if (result == null)
                    {
                        // A missing level is created as a DeviceParameterNode, so the node
                        // returned for a non-empty path is either an existing child or one of
                        // these new nodes.
                        result = new DeviceParameterNode(node, subject, ModeProvider, Register);
                        root.AddChild(result);
                    }
                    root = result;
                }
            }
            return result;
        }
    }
}
