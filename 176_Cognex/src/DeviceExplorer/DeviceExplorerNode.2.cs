/*
 * Builds and maintains the device section of an explorer tree, with one node per device grouped
 * under folders that come from each device category's dot-separated path. Start subscribes to
 * device registration and then loads every category's folder chain and every currently available
 * device. Both that startup pass and later registrations go through UpdateExplorerTree, which
 * moves onto the UI dispatcher, takes m_syncRoot and skips any UID already in m_deviceNodes.
 * CreateSubTreeFromPath finds or creates the folder nodes for a path and returns the deepest one
 * as the parent for a device node.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IDE.Properties;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace DeviceExplorer
{
    [Export(typeof(IDevService))]
    [Shared]
    internal partial class DeviceExplorerNode: ExplorerBaseNode, IDevService
    {
        #region Properties
        private static readonly ILogger s_logger = LogManager.GetLogger(typeof(DeviceExplorerNode));
        /// <summary>
        /// Fixed value, and CustomIndex returns this same number.
        /// </summary>
        public int Index { get { return 7; } }

        public override double CustomIndex { get => Index; }

        public override string HelpTopic { get { return "0086e735-0852-43df-8eef-cd6b2dbe3530"; } }

        public override string Text { get { return Resources.Devices; } }

        public override string Description { get { return Resources.ConnectAddExternalDevices; } }

        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("Devices/Resources/DeviceAdd32.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Only IsActive and SetActive read or write this flag.
        /// </summary>
        private bool m_isActive = false;
        public bool IsActive()
        {
            return m_isActive;
        }

        public void SetActive(bool value)
        {
            m_isActive = value;
        }

        #endregion //Properties

        #region IDevService Members
        /// <summary>
        /// Subscribing before loading means a device registered while the load runs still reaches
        /// the handler, and the UID check in UpdateExplorerTree stops it being added twice.
        /// </summary>
        public void Start()
        {
            m_deviceTable.DeviceRegistered += OnDeviceRegistered;

            LoadDriverFolders();
        }

        /// <summary>
        /// Only unsubscribes, so nodes already in the tree and entries in m_deviceNodes are left in
        /// place.
        /// </summary>
        public void Stop()
        {
            m_deviceTable.DeviceRegistered -= OnDeviceRegistered;
        }

        #endregion

        #region NodeBase
        public override bool CanHaveChildren()
        {
            return true;
        }
        #endregion //NodeBase

        #region public
        /// <summary>
        /// Finds the key with a linear scan by value equality and takes the first match. If nothing
        /// matches, FirstOrDefault yields null and the method returns without changing anything.
        /// Only the dictionary entry is dropped, not the tree child, so a later registration with
        /// the same UID would add a new node.
        /// </summary>
        public void RemoveDeviceNode(DeviceServiceHelper.DeviceNode deviceNode)
        {
            var key = m_deviceNodes
                .Where(pair => pair.Value.Equals(deviceNode))
                .Select(pair => pair.Key)
                .FirstOrDefault();

            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            m_deviceNodes.Remove(key);
        }
        #endregion public

        #region Private
        /// <summary>
        /// device registered handler, need add explorer node
        /// </summary>
        private void OnDeviceRegistered(object sender, DeviceStatusEventArgs e)
        {
            //the handler may call in background thread, should use UI dispatcher to operate UI components...
            TaskManager.StartNew(() =>
            {
                // No dispatcher is needed here because UpdateExplorerTree marshals to the UI
                // thread itself.
                UpdateExplorerTree(e.DeviceStatus);
                
            }, DeviceResources.DeviceRegistered_UpdateExplorer);
        }

        private void LoadDriverFolders()
        {
            // First pass: for each category, build its folder chain and add the category name to
            // the deepest folder's parameter names. For example, a path "A.B" creates or reuses
            // folders A and then B, and B receives the category.
            var categories = DriverAssociations.GetDeviceCategories();
            int index = 0;
            while (true)
            {
                if (index >= categories.Length)
                {
                    break;
                }

                var category = categories[index];
                try
                {
                    // Only folders this class creates are parameter nodes; an empty path returns
                    // the root, which is skipped.
                    var folder = DriverAssociations.GetPath(category);
                    var folderNode = CreateSubTreeFromPath(folder) as DeviceParameters.DeviceParameterNode;
                    if (folderNode != null)
                        folderNode.GetParameterNames().Add(category);
                }
                catch (KeyNotFoundException ex)
                {
                    // A category with no path mapping is logged and skipped, and the loop goes on
                    // with the next one.
                    s_logger.TraceException(DeviceResources.KeyerNotFoundException, ex);
                }

                index++;
            }

            // Second pass, run once every folder exists. Each device that fails, including one
            // that is not supported, is logged at info level and skipped so the others still load.
            DeviceStatusMonitor[] devices = m_deviceTable.GetAvailableDevices();

            index = 0;
            while (true)
            {
                if (index >= devices.Length)
                {
                    break;
                }

                var device = devices[index];

                try
                {
                    UpdateExplorerTree(device);

                }
                catch (Exception ex)
                {
                    s_logger.InfoException(DeviceResources.UnknowType_Explorer, ex);
                }

                index++;
            }
            
        }

        private void UpdateExplorerTree(DeviceStatusMonitor deviceStatus)
        {
            // since this function is possible to be called in UI thread or background thread in different scenario
            // need to modify the UI component (strat from here...) in Dispatcher's thread 
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // The lock makes the UID check, the tree insertion and the dictionary insertion
                // one step against concurrent calls.
                lock (m_syncRoot)
                {
                    if (m_deviceNodes.ContainsKey(deviceStatus.UID))
                    {
                        // Leaves only the lambda, so a repeated registration is silently ignored.
                        return;
                    }
                    if (s_logger.IsTraceEnabled)
                    {
                        s_logger.Trace(DeviceResources.AddDeviceNode, new object[] { deviceStatus.ToDisplayName() });
                    }
                    DeviceServiceHelper.DeviceNode node = new DeviceServiceHelper.DeviceNode(DeviceExplorer, deviceStatus, ModeProvider, Register, m_nodeOptions, m_nodeContext);
                    // The category is taken from the address when there is one, otherwise from the
                    // device object's runtime type. With neither, the node that was built is
                    // discarded and m_deviceNodes stays unchanged.
                    if (deviceStatus.Address != null)
                    {
                        CreateSubTreeFromPath(DriverAssociations.GetPath(deviceStatus.Address.DeviceCategory)).AddChild(node);
                    }
                    else if (deviceStatus.Device != null)
                    {
                        DriverAssociations.GetDriverDetails(deviceStatus.Device.GetType(), out var deviceCategory, out var networkCategory);
                        CreateSubTreeFromPath(DriverAssociations.GetPath(deviceCategory)).AddChild(node);
                    }
                    else
                    {
                        throw new NotSupportedException(DeviceResources.NotSupportDevice);
                    }
                    // The node is recorded only after it has been placed in the tree, and the
                    // earlier ContainsKey check keeps Add from hitting a duplicate key.
                    m_deviceNodes.Add(deviceStatus.UID, node);
                }
            }));
        }

        /// <summary>
        /// Walks the path one segment at a time from this node, reusing the first child whose Text
        /// matches ignoring case and creating a DeviceParameterNode when none does. It returns the
        /// deepest node. An empty segment, as in "A..B", is looked up or created like any other
        /// name.
        /// </summary>
        private ExplorerBaseNode CreateSubTreeFromPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return this;
            }
            var folderNames = path.Split('.');
            ExplorerBaseNode node = this; // start at the root
            for (var i = 0; i < folderNames.Length; i++)
            {
                var folderName = folderNames[i];
                ExplorerBaseNode targetChild = null;
                // Any child type can match by Text, not only folders created here.
                foreach (ExplorerBaseNode child in node.Children)
                {
                    if (child.Text.Equals(folderName, StringComparison.OrdinalIgnoreCase))
                    {
                        targetChild = child;
                        break;
                    }
                }
                if (targetChild == null)
                {
                    targetChild = new DeviceParameters.DeviceParameterNode(folderName, DeviceExplorer, ModeProvider, Register);
                    node.AddChild(targetChild);
                }

                node = targetChild;
            }
            return node;
        }

        #endregion
    }
}
