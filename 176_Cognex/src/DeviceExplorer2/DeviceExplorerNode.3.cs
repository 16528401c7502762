/*
 * Builds and maintains an explorer tree in which device nodes sit under category nodes made from
 * dotted category paths. Start subscribes to the device table's registration event and then fills
 * the tree, first with category nodes from the driver associations and then with one node per
 * available device. Every device node is created inside an action run synchronously on the WPF
 * application dispatcher under a lock. Nodes are keyed by the monitor's UID so a device is added
 * only once. Stop only unsubscribes and leaves existing nodes in place.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using System.Windows;
using System.Windows.Media;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;

using Cognex.Diagnostics.Logging;

namespace DeviceExplorer2
{
    [Shared]
    [Export(typeof(IDevService))]
    internal partial class DeviceExplorerNode : ExplorerBaseNode, IDevService
    {
        private readonly DeviceService deviceService;
        private readonly IIconProviderFactory iconProviderFactory;
        private readonly Cognex.Designer.Devices.IDE.Internal.Windows.IDeviceConfigurationWindowProvider configurationWindowProvider;
        private readonly IEnumerable<IDeviceNodeCreator> deviceNodeCreators;

        private readonly DeviceTable deviceTable;
        /// <summary>
        /// Guards nodesByPath and the tree changes made in CreateDeviceNode; the lock is
        /// re-entrant, so it does not block when the dispatcher runs the action on the calling
        /// thread.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Despite its name, keys are monitor UIDs, not category paths; this is the duplicate check
        /// for device nodes, and RemoveNode is the only way an entry leaves it.
        /// </summary>
        private readonly Dictionary<string, DeviceNode> nodesByPath;
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(DeviceExplorerNode));

        [ImportingConstructor]
        public DeviceExplorerNode(DeviceService deviceService, IDevEnvModeProvider modeProvider, IRegister register, IIconProviderFactory iconProviderFactory, Cognex.Designer.Devices.IDE.Internal.Windows.IDeviceConfigurationWindowProvider configurationWindowProvider,
            [ImportMany]IEnumerable<IDeviceNodeCreator> deviceNodeCreators = null)
            : base(modeProvider, register)
        {
            AddCompatibleType(typeof(DeviceNode));
            this.deviceService = deviceService;
            this.iconProviderFactory = iconProviderFactory;
            this.configurationWindowProvider = configurationWindowProvider;
            this.deviceNodeCreators = deviceNodeCreators;
            Subject = this.deviceService;
            // The table is captured once here, so Start and Stop attach and detach the handler on
            // the same instance.
            deviceTable = this.deviceService.Connections;
            nodesByPath = new Dictionary<string, DeviceNode>();
        }
        private bool isStarted;

        public bool IsStarted
        {
            get { return isStarted; }
            set { isStarted = value; }
        }

        public int Index => 800;

        /// <summary>
        /// The explorer ordering value comes from Index, so changing Index moves this node.
        /// </summary>
        public override double CustomIndex => Index;

        public override string HelpTopic => "dev_explorer";

        public override string Text => Cognex.Designer.Devices.IDE.Properties.Resources.Devices;

        public override string Description => Cognex.Designer.Devices.IDE.Properties.Resources.ConnectAddExternalDevices;

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Devices.IDE;component/Images/ConnectedDevice16.png"));

        public void Start()
        {
            // The handler is attached before the initial pass, so a device may be reported both by
            // the event and by GetAvailableDevices; the UID check in CreateDeviceNode drops the
            // second one.
            deviceTable.DeviceRegistered += DeviceRegistered;
            CreateInitialNodes();
        }

        public void Stop()
        {
            // Nodes already built stay in the tree; if Start is called again, known UIDs are
            // skipped, but the category names are added to each category node again.
            deviceTable.DeviceRegistered -= DeviceRegistered;
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        public void RemoveNode(DeviceNode node)
        {
            // Searches linearly by value equality because the map is keyed by UID, not by node. A
            // node that is not present gives a null key and returns without change. The node is
            // not detached from its parent here.
            var key = nodesByPath.Where(kvp => kvp.Value.Equals(node)).Select(kvp => kvp.Key).FirstOrDefault();
            if (string.IsNullOrEmpty(key)) return;
            nodesByPath.Remove(key);
        }

        private void DeviceRegistered(object sender, DeviceStatusEventArgs e)
        {
            // Node creation moves to a background task, which then blocks in Dispatcher.Invoke
            // until the UI thread has run the creation.
            TaskManager.StartNew(() => CreateDeviceNode(e.DeviceStatus), "Device registered");
        }

        private void CreateInitialNodes()
        {
            var categories = DriverAssociations.GetDeviceCategories();
            foreach (var category in categories)
            {
                try
                {
                    // The cast yields null when the path is empty, because GetOrCreateNode then
                    // returns this explorer node. It also yields null when an existing child of
                    // another node type has the same text. In both cases the category name is not
                    // recorded.
                    var categoryNode = GetOrCreateNode(DriverAssociations.GetPath(category)) as DeviceCategoryNode;
                    if (categoryNode != null)
                        categoryNode.GetDeviceNames().Add(category);
                }
                catch (KeyNotFoundException ex)
                {
                    // A category that cannot be resolved is logged at trace level and skipped, so
                    // the other categories are still built.
                    Logger.TraceException("Missing node", ex);
                }
            }

            var devices = deviceTable.GetAvailableDevices();
            foreach (var device in devices)
            {
                try
                {
                    CreateDeviceNode(device);
                }
                catch (Exception ex)
                {
                    // Each device is isolated, so one failing node does not stop the rest from
                    // being created.
                    Logger.InfoException("Error creating node during initialization", ex);
                }
            }
        }

        private void CreateDeviceNode(DeviceStatusMonitor monitor)
        {
            Action action = () =>
            {
                lock (syncRoot)
                {
                    if (monitor.Device == null) return;
                    // Checked inside the lock, so two tasks for the same UID cannot both reach the
                    // dictionary Add below, which would throw on a duplicate key.
                    if (nodesByPath.ContainsKey(monitor.UID)) return;

                    if (Logger.IsTraceEnabled)
                    {
                        Logger.Trace("Initializing monitor for {0}", monitor.ToDisplayName());
                    }

                    ExplorerBaseNode parent;
                    // The parent path comes from the address's device category when an address
                    // exists; otherwise it comes from the driver name found for the device's
                    // runtime type.
                    if (monitor.Address != null)
                    {
                        parent = GetOrCreateNode(DriverAssociations.GetPath(monitor.Address.DeviceCategory));
                    }
                    else if (monitor.Device != null)
                    {
                        string driver = null, driverAlias = null;
                        DriverAssociations.GetDriverDetails(monitor.Device.GetType(), ref driver, ref driverAlias);

                        parent = GetOrCreateNode(DriverAssociations.GetPath(driver));
                    }
                    else
                    {
                        throw new NotSupportedException("Monitor not supported by because device is missing");
                    }

                    DeviceNode node = null;
                    var creators = deviceNodeCreators;
                    if (creators != null)
                    {
                        // The first creator in import order that accepts the monitor wins. If no
                        // creators were imported, or none accepts, the default DeviceNode below is
                        // used.
                        var creator = creators.FirstOrDefault(nc => nc.CanCreateNode(monitor));
                        if (creator != null)
                        {
                            node = creator.CreateNode(monitor);
                        }
                    }
                    if (node is null)
                    {
                        node = new DeviceNode(deviceService, monitor, (IDevEnvModeProvider)ModeProvider, (IRegister)Register, iconProviderFactory, configurationWindowProvider);
                    }

                    parent.AddChild(node);
                    nodesByPath.Add(monitor.UID, node);
                }
            };


            var dispatcher = Application.Current.Dispatcher;
            // Invoke is synchronous, so the caller returns only after the node has been added or
            // skipped.
            dispatcher.Invoke(action);
        }

        private ExplorerBaseNode GetOrCreateNode(string path)
        {
            ExplorerBaseNode node = null;
            ExplorerBaseNode parent = this;

            if (string.IsNullOrEmpty(path))
            {
                return this;
            }

            // For a path such as "Cameras.GigE", a "Cameras" child of this node is found or
            // created, then a "GigE" child under it, and that last node is returned.
            var parts = path.Split('.');
            foreach (var part in parts)
            {
                node = null;
                foreach (ExplorerBaseNode child in parent.Children)
                {
                    // Names match case-insensitively and the first match wins, so paths that
                    // differ only in case share one node.
                    if (child.Text.Equals(part, StringComparison.OrdinalIgnoreCase))
                    {
                        node = child;
                        break;
                    }
                }

                if (node == null)
                {
                    node = new DeviceCategoryNode(part, deviceService, (IDevEnvModeProvider)ModeProvider, Register);
                    parent.AddChild(node);
                }
                parent = node;

            }

            return node;
        }
    }
}
