/*
 * Shows a "Devices" node in the explorer tree and builds a hierarchy of category path nodes
 * beneath it, with one device node for each detected device. Start subscribes to device
 * registration and then builds the tree from the known categories and the currently available
 * devices; Stop unsubscribes. Devices found at startup and devices registered later both go
 * through CreateDeviceStatusNode. That method runs on the application dispatcher under m_syncRoot
 * and records each UID in m_categoryDriverDict, so a UID gets at most one node. FindChild resolves
 * dot-separated paths and creates any missing levels along the way.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Themes;
using Cognex.Diagnostics.Logging;
using System.Composition;
using DeviceExplorer;
using DeviceExplorer2;

namespace DeviceManagerExplorer
{
    [Shared]
    [Export(typeof (IDevService))]
    internal partial class DeviceExplorerNode : ExplorerBaseNode, IDevService
    {
        public bool IsRefreshing()
        {
            return m_isRefreshing;
        }

        public void SetRefreshing(bool value)
        {
            m_isRefreshing = value;
        }

        public int Index
        {
            get { return 7; }
        }

        /// <summary>
        /// Returns the constant Index of 7, so both members always report the same value.
        /// </summary>
        public override double CustomIndex
        {
            get { return Index; }
        }

        public override string HelpTopic
        {
            get { return HelpTopics.DeviceNode; }
        }

        public override string Text
        {
            get { return Resources.Devices; }
        }

        public override string Description
        {
            get { return Resources.ConnectAddExternalDevices; }
        }

        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage(new Uri(Images.DeviceNode)); }
        }

        /// <summary>
        /// The handler is attached before the tree is built, so devices registered during the build
        /// are not missed. A device seen by both paths is filtered out by the UID check.
        /// </summary>
        public void Start()
        {
            DeviceManager.DeviceRegistered += DeviceManager_DeviceRegistered;
            BuildDeviceTree();
        }

        /// <summary>
        /// Only detaches the handler; nodes already built stay in the tree and in
        /// m_categoryDriverDict.
        /// </summary>
        public void Stop()
        {
            DeviceManager.DeviceRegistered -= DeviceManager_DeviceRegistered;
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        public void RemoveDeviceEntry(DeviceNode deviceNode)
        {
            // This is a reverse lookup by value, a linear scan comparing each stored node with
            // Equals. It yields the first matching UID key, or null when no entry holds this node.
            var devCatName = m_categoryDriverDict.Where(kvp => kvp.Value.Equals(deviceNode)).Select(kvp => kvp.Key).FirstOrDefault();

            if (string.IsNullOrEmpty(devCatName))
                return;
            m_categoryDriverDict.Remove(devCatName);
        }   

        /// <summary>
        /// Node creation is queued as an immediate-priority task instead of running inside the
        /// event callback; CreateDeviceStatusNode then marshals the work onto the dispatcher.
        /// </summary>
        private void DeviceManager_DeviceRegistered(object sender, DeviceStatusEventArgs e)
        {
            TaskManager.StartNew(() => CreateDeviceStatusNode(e.DeviceStatus), (int)TaskPriority.Immediate);
        }

        private void BuildDeviceTree()
        {
            // First, create nodes to expose the categories that exist
            var devCatToDriver = DriverAssociations.GetDeviceCategories();
            // For each category, FindChild creates its path nodes if they are missing, and the
            // category is added to the leaf's tags when that leaf is a DeviceParameterNode. A
            // category with no mapping is trace-logged and skipped, so the remaining categories
            // are still processed.
            for (int i = 0; i < devCatToDriver.Length; ++i) 
            {
                var cat = devCatToDriver[i];
                try
                {
                    var catPath = (string) DriverAssociations.GetPath(cat);
                    var catNode = FindChild(catPath) as DeviceParameterNode;
                    if (catNode != null)
                        catNode.GetTags().Add(cat);
                }
                catch (KeyNotFoundException e)
                {
                    m_log.TraceException(Resources.FailedToMapCategoryToDriver, e);
                }
            }

            // For each detected device, begin monitoring status
            var devs = DeviceManager.GetAvailableDevices();
            // A failure for one device is logged at info level and the loop moves on to the next
            // device.
            for (int i = 0; i < devs.Length; ++i)
            {
                var monitor = devs[i];
                try
                {
                    CreateDeviceStatusNode(monitor);
                }
                catch (Exception e)
                {
                    m_log.InfoException(Resources.DeviceFailedToStart, e);
                }
            }
        }

        private void CreateDeviceStatusNode(DeviceStatusMonitor deviceStatus)
        {
            // Invoke blocks the caller until the delegate has run on the dispatcher thread, so any
            // exception thrown inside comes back to the caller.
            Application.Current.Dispatcher.Invoke(delegate
            {
                lock (m_syncRoot)
                {
                    // Check if we already have devices with this UID. If so, there is nothing to do
                    if (m_categoryDriverDict.ContainsKey(deviceStatus.UID))
                        return;

                    if (m_log.IsTraceEnabled)
                        m_log.Trace(Resources.DeviceDetected, deviceStatus.ToDisplayName());

                    string driverFullPath;
                    string deviceCategory;

                    var driverNode = new DeviceNode(m_context, deviceStatus, ModeProvider, Register,
                                                    m_liveMode);

                    // Address takes precedence over Device. With neither, the method throws before
                    // the UID is recorded, so a later attempt for the same UID is not blocked.
                    if (deviceStatus.Address != null)
                    {
                        // Given the device's category, resolve its associated node so that we can add this status under it
                        FindChild((string) DriverAssociations.GetPath(deviceStatus.Address.DeviceCategory)).AddChild(driverNode);
                    }
                    else if (deviceStatus.Device != null)
                    {
                        // The tree path comes from driverFullPath, which is resolved from the
                        // device's runtime type rather than from a category.
                        DriverAssociations.GetDriverDetails(deviceStatus.Device.GetType(), out driverFullPath, out deviceCategory);
                        FindChild((string) DriverAssociations.GetPath(driverFullPath)).AddChild(driverNode);
                    }
                    else
                    {
                        throw new NotSupportedException(ResourceStrings.Instance.GetString(1614));
                    }

                    // Record that we've seen a device with this UID
                    m_categoryDriverDict.Add(deviceStatus.UID, driverNode);
                }
            });
        }

        /// <summary>
        /// FindChild never returns null, because missing levels are created. For example,
        /// "Camera.GigE" splits into two parts: it matches or creates "Camera" under this node
        /// (case-insensitive on Text), then "GigE" under that, and returns the GigE node. A null or
        /// empty path returns this node.
        /// </summary>
        private ExplorerBaseNode FindChild(string path)
        {
            if (string.IsNullOrEmpty(path))
                return this;

            ExplorerBaseNode child = null;
            ExplorerBaseNode parent = this;
            var parts = path.Split('.');
            for (int i = 0; i < parts.Length; ++i)
            {
                var part = parts[i];
                // Reset for each segment, so a match found at the previous level cannot be
                // mistaken for one at this level.
                child = null;
                foreach (ExplorerBaseNode node in parent.Children)
                {
                    if (node.Text.Equals(part, StringComparison.OrdinalIgnoreCase))
                    {
                        child = node;
                        break;
                    }
                }

                if (child == null)
                {
                    child = new DeviceParameterNode(part, m_context, ModeProvider, Register);
                    parent.AddChild(child);
                }
                parent = child;
            }
            return child;
        }

        private static readonly ILogger m_log = LogManager.GetLogger(typeof (DeviceExplorerNode));
    }
}
