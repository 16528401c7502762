/*
 * Builds a device tree under this explorer root from the device service's connection table. Start
 * subscribes to device registration and then loads every known category and every available
 * device; Stop only unsubscribes. Each device becomes a DeviceNode placed under a chain of
 * category nodes found or created from a dotted path. Every insertion runs through
 * ThreadDispatcher under syncRoot, and deviceNodes, keyed by device UID, keeps a device from being
 * added twice.
 */
using Cognex.Designer;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using DeviceExplorerNodes;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace DeviceExplorer
{
    internal class DeviceExplorerNode : ExplorerBaseNode, IDevService
    {
        /// <summary>
        /// Keyed by the monitor's UID. A UID already present makes AddDeviceNode return without
        /// touching the tree.
        /// </summary>
        private readonly Dictionary<string, DeviceNode> deviceNodes;

        private readonly DeviceService deviceService;

        private readonly DeviceTable deviceTable;

        /// <summary>
        /// Held for the whole duplicate check, tree insertion and map update in AddDeviceNode, so
        /// these steps happen as one unit.
        /// </summary>
        private readonly object syncRoot;

        private static readonly Logger logger = SystemLog.GetLogger(StringTable.ResourceLocator.UHWZg2aRnG(1416) as string);

        private bool enabled;

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public int Index
        {
            get
            {
                // Fixed value, also returned as CustomIndex.
                return 6;
            }
        }

        public override double CustomIndex
        {
            get
            {
                return Index;
            }
        }

        public override string HelpTopic
        {
            get
            {
                return StringTable.ResourceLocator.UHWZg2aRnG(226) as string;
            }
        }

        public override string Text
        {
            get
            {
                return StringTable.ResourceLocator.UHWZg2aRnG(226) as string;
            }
        }

        public override string Description
        {
            get
            {
                return StringTable.ResourceLocator.UHWZg2aRnG(1070) as string;
            }
        }

        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(StringTable.ResourceLocator.UHWZg2aRnG(1136) as string, StringTable.ResourceLocator.UHWZg2aRnG(640) as string);
            }
        }

        public DeviceExplorerNode()
        {
            AddCompatibleType(typeof(DeviceNode));
            // The component is looked up by the same resource string that Text and HelpTopic
            // return. If the lookup is not a DeviceService, the cast yields null and reading
            // Connections two lines down throws NullReferenceException.
            deviceService = (Host.Register.GetComponent(StringTable.ResourceLocator.UHWZg2aRnG(226) as string) as DeviceService);
            base.Subject = deviceService;
            deviceTable = deviceService.Connections;
            deviceNodes = new Dictionary<string, DeviceNode>();
            syncRoot = new object();
        }

        public void Start()
        {
            // Subscribing before LoadDevices means a device registered during the load is not
            // missed. A device reported by both the event and the load is dropped by the UID
            // check.
            deviceTable.DeviceRegistered += OnDeviceRegistered;
            LoadDevices();
        }

        public void Stop()
        {
            deviceTable.DeviceRegistered -= OnDeviceRegistered;
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        public void RemoveDeviceEntry(DeviceNode deviceNode)
        {
            // The map is keyed by UID, so the node is found by scanning values. If no entry
            // matches, FirstOrDefault gives null and nothing is removed.
            string text = deviceNodes.Where((KeyValuePair<string, DeviceNode> kvp) => kvp.Value.Equals(deviceNode)).Select((KeyValuePair<string, DeviceNode> kvp) => kvp.Key).FirstOrDefault();
            if (!string.IsNullOrEmpty(text))
            {
                deviceNodes.Remove(text);
            }
        }

        private void OnDeviceRegistered(object sender, DeviceStatusEventArgs args)
        {
            // The node is added on a separate task, so the code raising the event does not wait
            // for the dispatcher.
            TaskManager.StartNew(delegate
            {
                AddDeviceNode(args.DeviceStatus);
            }, StringTable.ResourceLocator.UHWZg2aRnG(1176) as string);
        }

        private void LoadDevices()
        {
            string[] deviceCategories = DriverAssociations.GetDeviceCategories();
            string[] array = deviceCategories;
            foreach (string text in array)
            {
                try
                {
                    string path = DriverAssociations.GetPath(text);
                    // Creates the category's node chain even when no device in that category
                    // exists yet. An empty path returns this root, which is not a CategoryNode, so
                    // nothing is recorded for it.
                    CategoryNode categoryNode = GetCategoryNode(path) as CategoryNode;
                    if (categoryNode != null)
                        categoryNode.rigdYKvKa().Add(text);
                }
                catch (KeyNotFoundException exception)
                {
                    // A category with no path entry is logged at trace level and skipped, and the
                    // loop goes on with the next one.
                    logger.TraceException(StringTable.ResourceLocator.UHWZg2aRnG(1212) as string, exception);
                }
            }
            DeviceStatusMonitor[] availableDevices = deviceTable.GetAvailableDevices();
            foreach (DeviceStatusMonitor monitor in availableDevices)
            {
                try
                {
                    // A failure for one device, including the NotSupportedException below, is
                    // logged and does not stop the remaining devices.
                    AddDeviceNode(monitor);
                }
                catch (Exception exception2)
                {
                    logger.InfoException(StringTable.ResourceLocator.UHWZg2aRnG(1344) as string, exception2);
                }
            }
        }

        private void AddDeviceNode(DeviceStatusMonitor monitor)
        {
            ThreadDispatcher.Invoke(StringTable.ResourceLocator.UHWZg2aRnG(1400) as string, new Action(delegate
            {
                lock (syncRoot)
                {
                    if (deviceNodes.ContainsKey(monitor.UID))
                    {
                        return;
                    }
                    if (logger.IsTraceEnabled)
                    {
                        logger.Trace(StringTable.ResourceLocator.UHWZg2aRnG(2494) as string, monitor.ToDisplayName());
                    }
                    DeviceNode deviceNode = new DeviceNode(monitor);
                    ExplorerBaseNode explorerBaseNode;
                    // The category comes from the address when there is one. Otherwise it is taken
                    // from the driver registered for the device object's runtime type.
                    if (monitor.Address != null)
                    {
                        explorerBaseNode = GetCategoryNode(DriverAssociations.GetPath(monitor.Address.DeviceCategory));
                    }
                    else
                    {
                        if (monitor.Device == null)
                        {
                            // With neither an address nor a device object, there is no way to
                            // place the node.
                            throw new NotSupportedException(StringTable.ResourceLocator.UHWZg2aRnG(2548) as string);
                        }
                        string category = null;
                        string driverName = null;
                        DriverAssociations.GetDriverDetails(monitor.Device.GetType(), ref category, ref driverName);
                        explorerBaseNode = GetCategoryNode(DriverAssociations.GetPath(category));
                    }
                    // The child is added to the tree before the map entry is made. If AddChild
                    // throws, the UID stays unrecorded and a later call can try again.
                    explorerBaseNode.AddChild(deviceNode);
                    deviceNodes.Add(monitor.UID, deviceNode);
                }
            }), new object[0]);
        }

        /// <summary>
        /// Walks one path segment per level, matching child Text case-insensitively and creating a
        /// CategoryNode where no child matches. For example, "A.b" with an existing child "a"
        /// reuses "a", then adds "b" under it and returns "b". An empty or null path returns this
        /// root itself.
        /// </summary>
        private ExplorerBaseNode GetCategoryNode(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return this;
            }
            ExplorerBaseNode explorerBaseNode = null;
            string[] array = path.Split('.');
            ExplorerBaseNode parentNode = this;
            for (int i = 0; i < array.Length; i++)
            {
                string text = array[i];
                explorerBaseNode = null;
                foreach (IBaseNode child in parentNode.Children)
                {
                    // The cast assumes every child is an ExplorerBaseNode. Any other child type
                    // throws InvalidCastException.
                    ExplorerBaseNode childNode = (ExplorerBaseNode)child;
                    if (childNode.Text.Equals(text, StringComparison.OrdinalIgnoreCase))
                    {
                        explorerBaseNode = childNode;
                        break;
                    }
                }
                if (explorerBaseNode == null)
                {
                    explorerBaseNode = new CategoryNode(text);
                    parentNode.AddChild(explorerBaseNode);
                }
                parentNode = explorerBaseNode;
            }
            return explorerBaseNode;
        }
    }
}
