using System;
using System.Collections;
using System.Globalization;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Resources;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// This is a specialized dynamic group that creates and destroys nodes by examining
    /// the child collection of the instance of the monitor passed in.
    /// </summary>
    public class InSightSensorsTreeGroup : DynamicNetworkTreeNode
    {
        /// <summary>
        /// Owned by the group: disposed in Dispose along with the group.
        /// </summary>
        private readonly SolmetorNetworkMonitor mNetworkMonitor;

        /// <summary>
        /// Construct a new InSightSensorsTreeGroup instance.
        /// </summary>
        public InSightSensorsTreeGroup() : this(new SolmetorNetworkMonitor())
        {
            // These settings apply only when the group makes its own monitor; a monitor passed in
            // is used as it is.
            mNetworkMonitor.PingInterval = 0;
            mNetworkMonitor.Enabled = true;
        }

        private int mEmulatorImageIndex = 15;
        private int mEmulatorSelectedImageIndex = 15;
        private readonly IComparer m_NodeNameComparer = new NodeNameComparer();        

        /// <summary>
        /// Construct a new InSightSensorsTreeGroup instance with the given network monitor.
        /// </summary>
        /// <param name="monitor">The network monitor.</param>
        public InSightSensorsTreeGroup(SolmetorNetworkMonitor monitor)
            : base(EditControls.TreeGroupInSightSensors)
        {
            mNetworkMonitor = monitor;
            mNetworkMonitor.HostsChanged += mNetworkMonitor_HostsChanged;
            DynamicNodeImageIndex = 13;
            DynamicNodeSelectedImageIndex = 13;
        }

        /// <summary>
        /// Helper comparer to compare nodes and sort them alphabetically.
        /// Non-host nodes are placed first.
        /// </summary>
        internal class NodeNameComparer : IComparer
        {
            /// <summary>
            /// Compare two given nodes and return an integer value that
            /// indicates their relative position in the sort order.
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public int Compare(object x, object y)
            {
                // Items that are not tree nodes sort first.
                var xN = x as NetworkTreeNode;
                var yN = y as NetworkTreeNode;

                if (xN == null && yN == null)
                    return 0;
                if (xN == null)
                    return -1;
                if (yN == null)
                    return 1;

                bool xIsHost = xN is NetworkTreeHostNode;
                bool yIsHost = yN is NetworkTreeHostNode;

                if (!xIsHost && yIsHost)
                    return -1;
                if (!yIsHost && xIsHost)
                    return 1;

                // Non-host nodes keep their current order among themselves. Index is read during
                // the sort, before the collection is cleared and rebuilt.
                if (!xIsHost && !yIsHost)
                {
                    int xIndex = xN.Index;
                    int yIndex = yN.Index;
                    return xIndex.CompareTo(yIndex);
                }

                // Host nodes are ordered by culture-sensitive comparison of their display text.
                return CultureInfo.CurrentCulture.CompareInfo.Compare(xN.Text, yN.Text);
            }
        }

        /// <summary>
        /// Dispose the group and all of its children.
        /// </summary>
        public override void Dispose()
        {
            // The monitor is disposed after the nodes, so HostsChanged stays subscribed until
            // then.
            base.Dispose();
            NetworkMonitor.Dispose();
        }

        /// <summary>
        /// Refresh the network monitor so it can update the child nodes again.
        /// </summary>
        public void Refresh()
        {
            // The monitor is refreshed first so the update below reads the new host list.
            NetworkMonitor.Refresh();
            BeginDynamicUpdate();
        }

        /// <summary>
        /// Read-only reference accessor to the monitor
        /// </summary>
        public SolmetorNetworkMonitor NetworkMonitor
        {
            get { return mNetworkMonitor; }
        }

        /// <summary>
        /// Read/write accessor for the emulator node image.
        /// </summary>
        public int EmulatorImageIndex
        {
            get { return mEmulatorImageIndex; }
            set { mEmulatorImageIndex = value; }
        }

        /// <summary>
        /// Read/write accessor for the emulator node selected image.
        /// </summary>
        public int EmulatorSelectedImageIndex
        {
            get { return mEmulatorSelectedImageIndex; }
            set { mEmulatorSelectedImageIndex = value; }
        }

        /// <summary>
        /// Called when the base class wants this group to update itself.
        /// </summary>
        protected override void OnDynamicUpdate()
        {
            // create a copy of the dynamic hosts
            var oldHosts = new Hashtable();
            // Only dynamic host nodes go into oldHosts; host nodes added by hand are never removed
            // by this update.
            foreach (NetworkTreeNode node in Nodes)
            {
                if ((node is NetworkTreeHostNode) == false)
                {
                    continue;   
                }
                
                var h = node as NetworkTreeHostNode;
                if (h.m_dynamic)
                {
                    // Keyed by the SolmetorHost object, so a matching host must be equal by SolmetorHost's
                    // own equality. Two dynamic nodes with equal hosts would make Hashtable.Add
                    // throw.
                    oldHosts.Add(h.Host, node);
                }
            }

            SolmetorHostCollection nowHosts = mNetworkMonitor.Hosts;

            // With no hosts or a null list nothing is added, and every dynamic node in oldHosts is
            // removed below.
            if ((nowHosts != null) && (nowHosts.Count > 0))
            {
                IEnumerable hostsInGroup = GetHostsInGroup(nowHosts);
                if (hostsInGroup != null)
                {
                    foreach (SolmetorHost host in hostsInGroup)
                    {
                        //remove if same, add if new.
                        if (oldHosts.ContainsKey(host))
                        {
                            var node = (NetworkTreeHostNode)oldHosts[host];
                            // The node takes the newer host object that compares equal to the old
                            // one.
                            node.m_host = host;
                            // the host with the same ip address is found.
                            // remove the node from the oldHosts since we don't need delete it.
                            oldHosts.Remove(host);
                        }
                        else
                        {
                            // a new host
                            NetworkTreeHostNode node = CreateDynamicHostNode(host);
                            // Whatever is still in oldHosts afterward was not reported this time
                            // and is removed.
                            AddDynamicNode(node);
                        }
                    }
                }
            }

            // delete old nodes
            foreach (NetworkTreeNode treeNode in oldHosts.Values)
            {
                RemoveDynamicNode(treeNode);
            }
        }

        // Create a list containing only the hosts that we need, other hosts will be ignored.
        internal IList GetHostsInGroup(IEnumerable dynamicHosts)
        {
            var list = new ArrayList();
            foreach (SolmetorHost curHost in dynamicHosts)
            {
                if (IsInGroup(curHost))
                {
                    list.Add(curHost);
                }
            }
            return list;
        }

        // Decide whether a host is visible in this group
        protected virtual bool IsInGroup(SolmetorHost host)
        {
            // Hosts whose type is still Unknown are left out until the monitor resolves them.
            return (host.Type != SolmetorHostType.Unknown);
        }

        // Create a node for the newly arrived host.
        protected NetworkTreeHostNode CreateDynamicHostNode(SolmetorHost host)
        {
            var node = new NetworkTreeHostNode(host, true);
            // Emulators get their own image index; every other host type gets the dynamic one.
            if (host.Type == SolmetorHostType.InSightEmulator)
            {
                node.ImageIndex = mEmulatorImageIndex;
            }
            else
            {
                node.ImageIndex = DynamicNodeImageIndex;
            }
            return node;
        }

        private void mNetworkMonitor_HostsChanged(object sender, EventArgs e)
        {
            BeginDynamicUpdate();
        }

        protected internal override void OnNodesChanged()
        {
            // Select events are suppressed while the children are cleared and re-added, which
            // would otherwise raise selection changes. The finally block always turns them back
            // on.
            var networkTreeControl = TreeView as NetworkTreeControl;
            if (networkTreeControl != null)
            {
                networkTreeControl.SuspendSelectEvents = true;    
            }
            
            try
            {
                RadTreeNode currentSelection = null;
                if (TreeView != null)
                {
                    currentSelection = TreeView.SelectedNode;
                }
                // The array is sized from Nodes but filled from InternalTreeNode.Nodes, so the two
                // counts must match.
                var nodes = new RadTreeNode[Nodes.Count];
                InternalTreeNode.Nodes.CopyTo(nodes, 0);
                var nodeList = new ArrayList(nodes);
                nodeList.Sort(m_NodeNameComparer);
                InternalTreeNode.Nodes.Clear();
                InternalTreeNode.Nodes.AddRange((RadTreeNode[])nodeList.ToArray(typeof(RadTreeNode)));
                // Clearing the children can lose the selection, so it is set back when it changed.
                if (TreeView != null && currentSelection != null && currentSelection != TreeView.SelectedNode)
                {
                    TreeView.SelectedNode = currentSelection;
                }
            }
            finally
            {
                if (networkTreeControl != null)
                {
                    networkTreeControl.SuspendSelectEvents = false;    
                }                
            }
            base.OnNodesChanged();
        }
    }
}
