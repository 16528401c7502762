using System;
using System.Collections;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.Opc.Controls.Resources;
using System.Windows.Forms;
using System.Globalization;
using Cognex.InSight.Controls;

namespace Cognex.InSight.Opc.Controls
{
    /// <summary>
    /// InSightSensorsTreeGroup is the InSight parent node that holds all the children that have either auto-discovered
    /// or have been configured manually by adding the information as part of the properties of the tree.
    /// InSightSensorsTreeGroup - encompassing all the in-sight sensors that have been gathered in UDP packets, etc.
    ///                My in-sight sensors() - encompassing all the in-sight/emulators that have been configured by the user.
    ///
    /// </summary>
    public class InSightSensorsTreeGroup : DynamicNetworkTreeNode
    {
        readonly SolmetorNetworkMonitor mNetworkMonitor;
        /// <summary>
        /// Overloaded constructor that disables monitoring of the network by default.
        /// </summary>
        public InSightSensorsTreeGroup() : this(new SolmetorNetworkMonitor())
        {
            // PingInterval 0 turns off periodic pinging, so the monitor only reports hosts it
            // hears about; it is then enabled so discovery still runs.
            mNetworkMonitor.PingInterval = 0;
            mNetworkMonitor.Enabled = true;
        }

        /// <summary>
        /// Constructor that takes in an instance of a SolmetorNetworkMonitor that will be wrapped by the InSightSensorsTreeGroup
        /// for displaying purposes.
        /// </summary>
        /// <param name="monitor"></param>
        public InSightSensorsTreeGroup(SolmetorNetworkMonitor monitor)
            : base(OpcControls.TreeGroupInSightSensors)
        {
            mNetworkMonitor = monitor;
            // Every change in the monitor's host list schedules a dynamic update, which rebuilds
            // the discovered children through OnDynamicUpdate.
            mNetworkMonitor.HostsChanged += new EventHandler(mNetworkMonitor_HostsChanged);
            DynamicNodeImageIndex = (int)SensorTreeIcons.IDI_InSightTree;
            DynamicNodeSelectedImageIndex = (int)SensorTreeIcons.IDI_InSightTree;
        }

        public override void Dispose()
        {
            // The base node is disposed before the monitor; the monitor is disposed here even when
            // it was passed in by the caller, so a caller must not share one monitor between
            // groups.
            base.Dispose();
            // This implementation dispose of the monitor
            SolmetorNetworkMonitor monitor = NetworkMonitor as SolmetorNetworkMonitor;
            if (monitor != null)
                monitor.Dispose();
        }

        /// <summary>
        /// Refresh the network monitor and do a dynamic update
        /// </summary>
        public void Refresh()
        {
            // Just force a refresh of this node -- OnDynamicMergeStrategyUpdate gets called by the
            // tree passing in a list of hosts
            NetworkMonitor.Refresh();
            // The node list is rebuilt only by the dynamic update, not by the monitor refresh
            // itself.
            BeginDynamicUpdate();
        }

        public SolmetorNetworkMonitor NetworkMonitor
        {
            get { return mNetworkMonitor; }
        }

        int mEmulatorImageIndex = (int)SensorTreeIcons.IDI_EmulatorTree;
        /// <summary>
        /// Gets or sets the index of the image that represents this node in the tree
        /// when in the running state.
        /// </summary>
        /// <value>Index of the image in the tree's ImageList.</value>
        public int EmulatorImageIndex
        {
            get { return mEmulatorImageIndex; }
            set { mEmulatorImageIndex = value; }
        }

        int mEmulatorSelectedImageIndex = (int)SensorTreeIcons.IDI_EmulatorTree;
        /// <summary>
        /// Gets or sets the index of the image that represents this node in the tree
        /// when selected.
        /// </summary>
        /// <value>Index of the image in the tree's ImageList.</value>
        public int EmulatorSelectedImageIndex
        {
            get { return mEmulatorSelectedImageIndex; }
            set { mEmulatorSelectedImageIndex = value; }
        }

        /// <summary>
        /// One comparer instance is shared by every sort of this node's children.
        /// </summary>
        readonly IComparer m_NodeNameComparer = new NodeNameComparer();

        /// <summary>
        /// This method is called by the dynamic tree when a dynamic update operation is requested. With
        /// either an automatic or manual update, the update will free the sensor node mechanism
        /// to update the list of discovered sensors or to add sensors that are configured in the
        /// tree's property-set.
        /// </summary>
        protected override void OnDynamicUpdate()
        {
            // A hashtable of existing child nodes, used to do reuse nodes if possible.
            Hashtable existingNodes = new Hashtable();
            foreach (NetworkTreeNode node in Nodes)
            {
                // Only dynamic host nodes are candidates for reuse or removal; static nodes and
                // manually configured hosts are never touched by this update.
                if (node is NetworkTreeHostNode) // this node and the merge node are the only top-level static nodes in the tree
                {
                    if (((NetworkTreeHostNode)node).m_dynamic == true)
                        existingNodes.Add(((NetworkTreeHostNode)node).Host, node);
                }
            }

            // Any+All discovered sensors have been placed in the list hosts that is maintained by SolmetorNetworkMonitor
            // Add any discovered sensors
            SolmetorHostCollection hosts = mNetworkMonitor.Hosts;
            if (hosts != null)
            {
                if (hosts.Count > 0)
                {
                    System.Collections.IEnumerable sensorHosts = GetHostsInGroup(hosts);

                    if (sensorHosts != null)
                    {
                        foreach (SolmetorHost host in sensorHosts)
                        {
                            // Matching is by host key in the hashtable, so a host that compares
                            // equal to an earlier one keeps its node and only has its host
                            // reference swapped.
                            if (existingNodes.ContainsKey(host))
                            {
                                // Found a node that was previously added and still exists in the new list of hosts.
                                NetworkTreeHostNode childNode = ((NetworkTreeHostNode)existingNodes[host]);
                                childNode.m_host = host;
                                // Whatever stays in existingNodes after the loop was not reported
                                // this time and is removed below.
                                existingNodes.Remove(host);
                            }
                            else // Otherwise, create a node
                            {
                                // Create a node for the new host
                                NetworkTreeHostNode childNode = CreateDynamicHostNode(host);
                                // A host reported twice in one pass is not found in existingNodes
                                // the second time, so it would get a second node.
                                AddDynamicNode(childNode);
                            }
                        } // foreach (SolmetorHost host in sensorHosts)
                    } // if (sensorHosts != null)
                } // if (hosts.Count > 0)
            } // if (hosts != null)

            // At this point any hosts that were previously added from discovery and are not currently
            // showing up anymore are being removed from the tree (referred to as dynamic host nodes).
            foreach (NetworkTreeNode node in existingNodes.Values)
            {
                // Removal happens after all additions, so a node is never removed and re-added
                // within the same pass.
                RemoveDynamicNode(node);
            }
        }

        /// <summary>
        /// Returns a new list even when nothing matches, so callers get an empty list rather than
        /// null.
        /// </summary>
        internal System.Collections.IList GetHostsInGroup(System.Collections.IEnumerable dynamicHosts)
        {
            ArrayList list = new ArrayList();
            foreach (SolmetorHost host in dynamicHosts)
            {
                if (IsInGroup(host))
                {
                    list.Add(host);
                }
            }
            return list;
        }

        protected virtual bool IsInGroup(SolmetorHost host)
        {
            // Hosts of unknown type are left out of this group; subclasses can narrow the filter
            // further.
            return (host.Type != SolmetorHostType.Unknown);
        }

        protected NetworkTreeHostNode CreateDynamicHostNode(SolmetorHost host)
        {
            // Create a node for the new host (Initial node creation/auto discover creation)
            NetworkTreeHostNode childNode = new NetworkTreeHostNode(host, true);
            // Give this node the "computer" icon
            if (host.Type == SolmetorHostType.Emulator)
            {
                // Emulators get their own icon pair; every other host type uses the group's
                // dynamic node icons.
                childNode.ImageIndex = mEmulatorImageIndex;
                childNode.SelectedImageIndex = mEmulatorSelectedImageIndex;
            }
            else
            {
                childNode.ImageIndex = DynamicNodeImageIndex;
                childNode.SelectedImageIndex = DynamicNodeSelectedImageIndex;
            }
            return childNode;
        }

        private void mNetworkMonitor_HostsChanged(object sender, EventArgs e)
        {
            BeginDynamicUpdate();
        }


        protected internal override void OnNodesChanged()
        {
            NetworkTreeControl treeControl = TreeView as NetworkTreeControl;
            // While the children are cleared and re-added, selection events are suppressed so the
            // cleared selection does not reach listeners.
            if (treeControl != null)
            {
                //Suspend selection events that might cause the inspector to refresh
                //when the sensor node tree is auto-sorted. -- SelectedNode was being lost in Cognex Explorer.
                treeControl.SuspendSelectEvents = true;
            }

            // The finally block guarantees selection events are turned back on even if sorting
            // throws.
            try
            {
                // Remember the currently selected node.
                TreeNode selectedNode = null;
                if (TreeView != null)
                {
                    selectedNode = TreeView.SelectedNode;
                }

                // Save off a list of nodes for sorting
                TreeNode[] nodes = new TreeNode[Nodes.Count];
                // Copies from the underlying TreeNode collection, which is the collection that is
                // cleared and refilled below.
                InternalTreeNode.Nodes.CopyTo(nodes, 0);

                // Sort the node
                ArrayList sortedNodes = new ArrayList(nodes);
                sortedNodes.Sort(m_NodeNameComparer);

                // Update the list in the tree
                InternalTreeNode.Nodes.Clear();
                // Clearing and re-adding drops the tree's selection, which is why the selected
                // node was saved first.
                InternalTreeNode.Nodes.AddRange((TreeNode[])sortedNodes.ToArray(typeof(TreeNode)));

                // Restore the selected node (just in case it got lost).
                if (TreeView != null && selectedNode != null && (!ReferenceEquals(selectedNode, TreeView.SelectedNode)))
                {
                    // The node is restored by reference, so it must still be one of the re-added
                    // nodes.
                    TreeView.SelectedNode = selectedNode;
                }
            }
            finally
            {
                if (treeControl != null)
                {
                    //Have to be sure to unlock this.
                    treeControl.SuspendSelectEvents = false;
                }
            }

            // Next, call the base method to synchronize the display with the new nodes collection
            base.OnNodesChanged();
        }

        /// <summary>
        /// Orders non-host nodes first in their current order, then host nodes by display text in
        /// the current culture.
        /// </summary>
        internal class NodeNameComparer : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                NetworkTreeNode xNode = x as NetworkTreeNode;
                NetworkTreeNode yNode = y as NetworkTreeNode;

                // If they're both null, they're the same.
                if (xNode == null && yNode == null)
                {
                    return 0;
                }
                // if x is null it comes first.
                if (xNode == null)
                {
                    // Nulls sort before all nodes.
                    return -1;
                }
                // if y is null it comes first.
                if (yNode == null)
                {
                    return 1;
                }

                bool xIsHostNode = xNode is NetworkTreeHostNode;
                bool yIsHostNode = yNode is NetworkTreeHostNode;

                // If x is not a host and y is, x always comes first.
                if (!xIsHostNode && yIsHostNode)
                {
                    return -1;
                }
                if (!yIsHostNode && xIsHostNode)
                {
                    // Conversely, if y is not host and x is, y comes first.
                    return 1;
                }

                // If they are non-host nodes, just compare indexes.
                if (!xIsHostNode && !yIsHostNode)
                {
                    int x1 = xNode.Index;
                    int y1 = yNode.Index;
                    // Non-host nodes keep their relative positions because their existing Index is
                    // compared.
                    return x1.CompareTo(y1);
                }

                // Otherwise compare their text.
                 return CultureInfo.CurrentCulture.CompareInfo.Compare(xNode.Text, yNode.Text);
            }
        }

    }
}
