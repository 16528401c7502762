/*
 * Builds and maintains the "Devices" branch of an explorer tree, grouping each device under nested
 * category nodes. Start subscribes to device registrations and then loads every known category and
 * available device; later registrations arrive through OnDeviceRegistered, which hands work to a
 * background task. Every device insertion is marshalled onto the UI dispatcher and guarded by
 * syncRoot, and deviceNodes (keyed by device UID) prevents duplicates. Category paths are
 * dot-separated strings resolved by GetOrCreatePathNode, which reuses or creates one
 * DeviceConfigNode per segment.
 */
#pragma warning disable SA1402 // File may only contain a single type.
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
    using Cognex.Designer.IDE.Internal;
    using Cognex.Diagnostics.Logging;
    using DeviceConfiguration;
    using Localization;

    /// <summary>
    /// Exported as a shared composition part, so importers of IDevService receive one common
    /// instance.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    internal class DevicesExplorerNode : ExplorerBaseNode, IDevService
    {
        /// <summary>
        /// Maps each device UID to its tree node; AddDeviceNode checks this map to skip devices
        /// already shown.
        /// </summary>
        private readonly Dictionary<string, DeviceNode> deviceNodes;
        private readonly DeviceService deviceService;
        private readonly IIconProviderFactory iconProviderFactory;
        private readonly DeviceTable deviceTable;
        /// <summary>
        /// Lock object taken around the check-then-add in AddDeviceNode, so the duplicate check and
        /// the insertion happen as one step.
        /// </summary>
        private readonly object syncRoot;
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(DevicesExplorerNode));
        private bool isUpdating;

        public bool IsUpdating
        {
            get
            {
                return isUpdating;
            }

            set
            {
                isUpdating = value;
            }
        }

        public int Index
        {
            get
            {
                return 7;
            }
        }

        /// <summary>
        /// Explorer ordering reuses the fixed Index value.
        /// </summary>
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
                return LocalizedStrings.kGiYElo4Ve(282);
            }
        }

        public override string Text
        {
            get
            {
                return Cognex.Designer.Devices.IDE.Properties.Resources.Devices;
            }
        }

        public override string Description
        {
            get
            {
                return Cognex.Designer.Devices.IDE.Properties.Resources.ConnectAddExternalDevices;
            }
        }

        public override ImageSource Icon
        {
            get
            {
                Uri uri = new Uri("pack://application:,,,/Cognex.Designer.Devices.IDE;component/Resources/devices.png");
                return AssemblyResourceLoader.GetImage(uri);
            }
        }

        /// <summary>
        /// Subscribing before LoadDevices means a device registered while loading is still
        /// delivered; if it is also in the available list, the UID check drops the second copy.
        /// </summary>
        public void Start()
        {
            deviceTable.DeviceRegistered += this.OnDeviceRegistered;
            this.LoadDevices();
        }

        /// <summary>
        /// Only detaches the registration handler; nodes already in the tree stay.
        /// </summary>
        public void Stop()
        {
            deviceTable.DeviceRegistered -= this.OnDeviceRegistered;
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        /// <summary>
        /// Searches the map by node equality because the caller holds the node, not its UID; only
        /// the first matching key is removed, and the tree itself is not changed here.
        /// </summary>
        public void RemoveDeviceNode(DeviceNode deviceNode)
        {
            IEnumerable<string> enumerable = from kvp in deviceNodes
                                             where kvp.Value.Equals(deviceNode)
                                             select kvp.Key;
            string text = enumerable.FirstOrDefault<string>();
            if (!string.IsNullOrEmpty(text))
            {
                deviceNodes.Remove(text);
            }
        }

        /// <summary>
        /// Runs AddDeviceNode on a background task; AddDeviceNode then switches to the UI
        /// dispatcher itself.
        /// </summary>
        private void OnDeviceRegistered(object sender, DeviceStatusEventArgs d)
        {
            TaskManager.StartNew(delegate ()
            {
                this.AddDeviceNode(d.DeviceStatus);
            }, "Add Device Node");
        }

        /// <summary>
        /// Categories are processed first so their path nodes and type names exist before devices
        /// are placed under them.
        /// </summary>
        private void LoadDevices()
        {
            string[] deviceCategories = DriverAssociations.GetDeviceCategories();
            for (int i = 0; i < deviceCategories.Length; i++)
            {
                string category = deviceCategories[i];
                try
                {
                    string path = DriverAssociations.GetPath(category);
                    // The cast yields null when the path is empty (the root is returned) or
                    // resolves to a node of another type, and then the category name is not
                    // recorded.
                    DeviceConfigNode categoryNode = this.GetOrCreatePathNode(path) as DeviceConfigNode;
                    if (categoryNode != null)
                        categoryNode.GetTypeNames().Add(category);
                }
                catch (KeyNotFoundException ex)
                {
                    Logger.TraceException("Category is not associated with a driver", ex);
                }
            }

            // Each device is wrapped separately so one failing device, such as one with neither
            // address nor device object, is logged without stopping the rest.
            DeviceStatusMonitor[] availableDevices = deviceTable.GetAvailableDevices();
            for (int i = 0; i < availableDevices.Length; i++)
            {
                DeviceStatusMonitor deviceStatus = availableDevices[i];
                try
                {
                    this.AddDeviceNode(deviceStatus);
                }
                catch (Exception ex)
                {
                    Logger.InfoException("Unable to load device", ex);
                }
            }
        }

        private void AddDeviceNode(DeviceStatusMonitor deviceStatus)
        {
            // Dispatcher.Invoke runs the delegate on the UI thread and waits, so tree changes
            // happen on that thread and exceptions reach the caller.
            Application.Current.Dispatcher.Invoke(delegate ()
            {
                lock (this.syncRoot)
                {
                    if (this.deviceNodes.ContainsKey(deviceStatus.UID))
                    {
                        // This return leaves only the delegate, ending the insertion for a
                        // duplicate UID.
                        return;
                    }

                    if (Logger.IsTraceEnabled)
                    {
                        Logger.Trace("new device", new object[]
                        {
                            deviceStatus.ToDisplayName()
                        });
                    }

                    DeviceNode deviceNode = new DeviceNode(this.deviceService, deviceStatus, this.ModeProvider, this.Register, this.iconProviderFactory);
                    // Placement uses the address's category when there is an address, otherwise
                    // the category associated with the device object's runtime type.
                    if (deviceStatus.Address != null)
                    {
                        this.GetOrCreatePathNode(DriverAssociations.GetPath(deviceStatus.Address.DeviceCategory)).AddChild(deviceNode);
                    }
                    else
                    {
                        if (deviceStatus.Device == null)
                        {
                            throw new NotSupportedException(LocalizedStrings.kGiYElo4Ve(3056));
                        }

                        string driverCategory = null;
                        string driverName = null;
                        DriverAssociations.GetDriverDetails(deviceStatus.Device.GetType(), ref driverCategory, ref driverName);
                        this.GetOrCreatePathNode(DriverAssociations.GetPath(driverCategory)).AddChild(deviceNode);
                    }

                    // Recorded only after the node is attached, so a throw from path lookup leaves
                    // no map entry and a later attempt can retry.
                    this.deviceNodes.Add(deviceStatus.UID, deviceNode);
                }
            });
        }

        /// <summary>
        /// Walks a dot-separated path from this node, matching child Text case-insensitively and
        /// creating any missing segment. For example, "Network.Cameras" finds or creates "Network"
        /// under this node, then "Cameras" under that, and returns the "Cameras" node.
        /// </summary>
        private ExplorerBaseNode GetOrCreatePathNode(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                // An empty or null path places items directly under this root node.
                return this;
            }

            ExplorerBaseNode node = null;
            string[] segments = path.Split(new char[]
            {
                '.'
            });
            ExplorerBaseNode parent = this;
            int i = 0;
            while (i < segments.Length)
            {
                string segment = segments[i];
                // Reset for each segment so a match from the previous level is not reused.
                node = null;
                foreach (ExplorerBaseNode child in parent.Children)
                {
                    if (child.Text.Equals(segment, StringComparison.OrdinalIgnoreCase))
                    {
                        node = child;
                        break;
                    }
                }
                if (node == null)
                {
                    node = new DeviceConfigNode(segment, deviceService, base.ModeProvider, this.Register);
                    parent.AddChild(node);
                }
                parent = node;
                i++;
            }
            return node;
        }
    }
}
