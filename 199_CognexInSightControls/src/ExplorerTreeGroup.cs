using System;
using System.Annotations;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UserAccess;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Image=System.Drawing.Image;
using Timer = System.Windows.Forms.Timer;
using TreeView = Cognex.InSight.Controls.UI.TreeView;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// This is a specialized group that is populated and managed by a device enumerator object
    /// instead of by child nodes. This group's children are managed and enumerated to reflect
    /// the current list of objects in the cali database. Since this is a dynamic group
    /// children cannot be added manually.
    /// </summary>
    public sealed class ExplorerTreeGroup : DynamicNetworkTreeNode
    {
        /// <summary>
        /// Subscribed in the constructor and unsubscribed in Dispose; the group never replaces it.
        /// </summary>
        private readonly ISolmetorDeviceEnumerator mEnumerator;
        /// <summary>
        /// Captured on the constructing thread so device paths built on worker threads are posted
        /// back to it before touching the tree.
        /// </summary>
        private readonly SynchronizationContext mSyncContext;
        /// <summary>
        /// Created only when a tree is passed to the constructor; otherwise it stays null and
        /// updates are never deferred.
        /// </summary>
        private Timer mPendingUpdateTimer;
        /// <summary>
        /// One entry per enumerated device, matched by ID. AddNewPathToTree appends, and an entry
        /// is removed only when it is replaced, so a device that stops being enumerated keeps its
        /// entry.
        /// </summary>
        private readonly List<SolmetorDeviceTreePath> mDevicePaths =
            new List<SolmetorDeviceTreePath>();

        /// <summary>
        /// Null when no tree was given or after Dispose; every use checks for null first.
        /// </summary>
        [CanBeNull]
        private TreeView mTree;
        /// <summary>
        /// Set while the scroll thumb is captured so the timer tick knows an update was skipped.
        /// Nothing in this class clears it after the deferred update runs.
        /// </summary>
        private bool mPendingUpdate;

        /// <summary>
        /// This class is used to hold instances of the paths and eventually node objects
        /// in the tree for each of the devices that have been enumerated.
        /// </summary>
        private class SolmetorDeviceTreePath
        {
            /// <summary>
            /// Construct a new SolmetorDeviceTreePath instance based on the passed in device.
            /// </summary>
            /// <param name="device">The device to create a path for.</param>
            public SolmetorDeviceTreePath(ISolmetorDevice device)
            {
                // Device must be assigned before Initialize, which reads it to fetch the FENVAVEL
                // status.
                Device = device;
                Initialize();
                // Runs after Initialize because it depends on Status; with a null Status the path
                // is empty.
                CalculatePath();
            }

            /// <summary>
            /// Return the enumerated Device
            /// </summary>
            public ISolmetorDevice Device { get; private set; }

            /// <summary>
            /// Return the calculated path for the device.
            /// </summary>
            public string Path { get; private set; }

            /// <summary>
            /// Return or set the tree node for the device.
            /// </summary>
            public NetworkTreeDeviceNode CurrentNode { get; set; }

            /// <summary>
            /// Return the id of the device.
            /// </summary>
            public string ID
            {
                // Devices are matched across updates by this ID with an ordinal string comparison,
                // so a null ID equals only another null ID.
                get { return Device.SensorID; }
            }

            /// <summary>
            /// The ISolmetorFenvavelDeviceStatus reference for the device.
            /// </summary>
            public ISolmetorFenvavelDeviceStatus Status { get; private set; }

            /// <summary>
            /// Calculates the path using the location attribute on the ISolmetorDevice
            /// </summary>
            public void CalculatePath()
            {
                // Each missing piece (no status, no HostSensor attribute, wrong attribute type)
                // gives an empty Path rather than an exception, so the device is added directly
                // under the group.
                ISolmetorFenvavelDeviceStatus status = Status;
                if (status == null)
                {
                    Path = string.Empty;
                    return;
                }

                object hostSensor;
                if (!status.Attributes.TryGetValue("HostSensor", out hostSensor))
                {
                    Path = string.Empty;
                    return;
                }

                var hs = hostSensor as SolmetorHostSensor;
                if (hs == null)
                {
                    Path = string.Empty;
                    return;
                }

                var tokens = SolmetorUserAccessFactory.GetFenvavelDevicePath(hs);
                // Tokens are joined with a backslash, which AddNewPathToTree splits on again. For
                // example, tokens "srv", "Line1" and "Cam" become "srv\Line1\Cam".
                Path = string.Join("\\", tokens.ToArray());
            }

            /// <summary>
            /// This method will use the ISolmetorDevice instance to retrieve the FENVAVEL status for
            /// subsequent calculation.
            /// </summary>
            private void Initialize()
            {
                // Any failure to read the status gives a null Status instead of an exception,
                // which in turn gives an empty Path.
                try
                {
                    // Host table entries are never asked for a FENVAVEL status, so they always get an
                    // empty Path.
                    Status = IsHostTableEntry(Device)
                        ? null
                        : Device.GetFenvavelStatus(false);
                }
                catch
                {
                    Status = null;
                }
            }

            /// <summary>
            /// Check if this device represents a Host Table entry or not.
            /// </summary>
            /// <param name="device">The device to check.</param>
            /// <returns>true if it's a Host Table entry, else false.</returns>
            private static bool IsHostTableEntry(ISolmetorDevice device)
            {
                SolmetorHostType? hostType = null;
                System.Collections.IDictionary attributes = device.GetAttributes();
                if ((attributes != null) && attributes.Contains("HostType"))
                {
                    // The "as" cast yields null when the attribute holds some other type, so such
                    // a device is not treated as a host table entry.
                    hostType = attributes["HostType"] as SolmetorHostType?;
                }
                return hostType == SolmetorHostType.HostTableEntry;
            }
        }

        /// <summary>
        /// Create a new ExplorerTreeGroup given a ISolmetorDeviceEnumerator reference.
        /// </summary>
        /// <param name="enumerator"></param>
        public ExplorerTreeGroup(ISolmetorDeviceEnumerator enumerator) :
            this(enumerator, null)
        {
        }

        /// <summary>
        /// Create a new ExplorerTreeGroup given a ISolmetorDeviceEnumerator reference.
        /// </summary>
        /// <param name="enumerator"></param>
        /// <param name="tree"></param>
        public ExplorerTreeGroup(ISolmetorDeviceEnumerator enumerator, [CanBeNull] TreeView tree)
            : base(enumerator.GroupName)
        {
            // Runs before the first OnDynamicUpdate so mTree is already set and a captured scroll
            // thumb can defer that first update.
            InitializePendingUpdateTimer(tree);
            mSyncContext = SynchronizationContext.Current;
            mEnumerator = enumerator;
            // Subscribed before the first update so list changes raised from here on are not
            // missed.
            mEnumerator.SensorListChanged += mEnumerator_SensorListChanged;
            DynamicNodeImageIndex = 13;
            DynamicNodeSelectedImageIndex = 13;
            // Populates the group at construction instead of waiting for the first
            // SensorListChanged event.
            OnDynamicUpdate();
            OnNodesChanged();
        }

        /// <summary>
        /// Utilized to defer updating the tree when the scrollbar's thumb is captured
        /// since doing so would cause odd refresh behavior caused by the collapsing/expanding
        /// of nodes.
        /// </summary>
        /// <param name="tree">The tree the group resides in.</param>
        private void InitializePendingUpdateTimer(TreeView tree)
        {
            if (tree == null)
            {
                return;
            }
                
            // The 100 ms delay re-checks shortly after mouse capture changes whether the thumb has
            // been released.
            mPendingUpdateTimer = new Timer {Interval = 100};
            mPendingUpdateTimer.Tick += mPendingUpdateTimer_Tick;

            mTree = tree;
            tree.MouseCaptureChanged += tree_MouseCaptureChanged;
        }

        private void mPendingUpdateTimer_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer is stopped on every tick and restarted only by a later mouse
            // capture change.
            mPendingUpdateTimer.Stop();

            // If the thumb is still captured, the update stays pending until the next capture
            // change starts the timer again.
            if (!mPendingUpdate || (mTree == null) || mTree.VScrollThumbCaptured)
            {
                return;
            }

            // Batching the update avoids repainting once per node change; the scroll range is then
            // recomputed because nodes may have been added or removed.
            mTree.BeginUpdate();
            OnDynamicUpdate();
            mTree.EndUpdate();
            mTree.TreeViewElement.Scroller.UpdateScrollRange();
        }

        private void tree_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Fires on both capture and release; the tick handler decides whether to run the
            // update.
            mPendingUpdateTimer.Start();
        }

        private void PostAddDevicePath(object state)
        {
            try
            {
                // Posted callbacks can arrive after the hosting view is gone, so the tree is
                // checked before anything is touched.
                if (TreeView == null)
                {
                    // do not continue if the view embedding this group has been destroyed
                    return;
                }
                if (TreeView.IsDisposed)
                {
                    return;
                }
                // A path is added even if the device node already exists elsewhere; AddPathsToTree
                // handles matches by ID.
                SolmetorDeviceTreePath path = state as SolmetorDeviceTreePath;
                // All exceptions are swallowed here because this runs from the sync context queue,
                // where an unhandled one would not reach the caller that posted it.
                AddPathsToTree(new[] { path });
            }
            catch
            {
            }
        }

        private void ConstructDevicePathThreadStart(object state)
        {
            var device = state as ISolmetorDevice;
            // The status lookup in the SolmetorDeviceTreePath constructor runs on this thread; only
            // adding the finished path to the tree is posted back.
            mSyncContext.Post(PostAddDevicePath, new SolmetorDeviceTreePath(device));
        }

        /// <summary>
        /// Dispose the group and unhook the attached events.
        /// </summary>
        public override void Dispose()
        {
            // the tree enumerator can be re-used, 
            // so we don't want to keep a ref the tree to it
            if (mTree != null)
            {
                mTree.MouseCaptureChanged -= tree_MouseCaptureChanged;
            }
            mTree = null;  // do not dispose!
            if (mPendingUpdateTimer != null)
            {
                mPendingUpdateTimer.Tick -= mPendingUpdateTimer_Tick;
                mPendingUpdateTimer.Dispose();
            }

            // The group disposes the enumerator it was given, even though the comment above says
            // the enumerator can be reused.
            var disposable = Enumerator as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }

            // Unhooked so the enumerator no longer calls into a disposed group.
            mEnumerator.SensorListChanged -= mEnumerator_SensorListChanged;
            base.Dispose();
        }

        /// <summary>
        /// Return a read-only reference to the ISolmetorDeviceEnumerator
        /// </summary>
        public ISolmetorDeviceEnumerator Enumerator
        {
            get { return mEnumerator; }
        }

        /// <summary>
        /// Update the glyph for this group and all of its children.
        /// </summary>
        /// <param name="useLargeImage"></param>
        /// <param name="isViewShowing"></param>
        public override void RefreshImage(bool useLargeImage, bool isViewShowing)
        {
            var image = useLargeImage ? Enumerator.LargeImage : Enumerator.Image;
            SetImage(image);
        }

        /// <summary>
        /// Perform the work of synchronizing the child nodes in this group. 
        /// </summary>
        protected override void OnDynamicUpdate()
        {
            try
            {
                // Updating while the user drags the scroll thumb would collapse and expand nodes
                // under the cursor, so the update is deferred to the timer.
                if ((mTree != null) && mTree.VScrollThumbCaptured)
                {
                    mPendingUpdate = true;
                }
                else
                {
                    // get a list of ISolmetorDevices
                    ISolmetorDevice[] sensors = mEnumerator.GetSensorList();
                    // A null sensor list is treated as empty rather than as an error.
                    var devices = new List<ISolmetorDevice>(sensors ?? new ISolmetorDevice[0]);
                    // Lazy: a new SolmetorDeviceTreePath, and so a status query, is created for each
                    // device while AddPathsToTree enumerates it.
                    IEnumerable<SolmetorDeviceTreePath> paths = 
                        devices.Select(s => new SolmetorDeviceTreePath(s));
                    AddPathsToTree(paths);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Update tree with the desired paths utilizing Depth First Search to update
        /// the nodes in the tree.
        /// </summary>
        /// <param name="desiredPaths">The desired paths currently enumerated.</param>
        private void AddPathsToTree(IEnumerable<SolmetorDeviceTreePath> desiredPaths)
        {
            // Each desired path takes one of three branches: new device; same ID and path, where
            // the node is updated in place or re-added if it was orphaned; or same ID but a
            // changed path, where the node is removed and added again under its new path.
            foreach (SolmetorDeviceTreePath desiredPath in desiredPaths)
            {
                // The first existing entry with the same ID is the one updated.
                int index = mDevicePaths.FindIndex(s => string.Equals(s.ID, desiredPath.ID));
                if (index < 0)
                {
                    AddNewPathToTree(desiredPath);
                }
                else
                {
                    SolmetorDeviceTreePath existingPath = mDevicePaths[index];
                    NetworkTreeDeviceNode node = existingPath.CurrentNode;
                    if (string.Equals(existingPath.Path, desiredPath.Path))
                    {
                        // A node that has left this group's subtree can't be updated in place, so
                        // a fresh node is built for it.
                        if ((node == null) || IsOrphaned(node))
                        {
                            // it's orphaned, we need to add the path for it.
                            mDevicePaths.RemoveAt(index);
                            AddNewPathToTree(desiredPath);
                        }
                        else
                        {
                            // Done before UpdateNode so the name is computed and sorted against
                            // the current device object.
                            UpdateDeviceReference(node, desiredPath.Device);

                            // path is the same so update the node
                            UpdateNode(desiredPath, node);
                        }
                    }
                    else
                    {
                        // path changed so we need to nuke this sucker then add the new path back.
                        if (node != null)
                        {
                            // The node is removed from the tree before it is disposed; disposing
                            // it detaches its FileListChanged handler.
                            node.Remove();
                            node.Dispose();
                        }
                        mDevicePaths.RemoveAt(index);
                        AddNewPathToTree(desiredPath);
                    }
                }
            }

            // Runs after every batch because moving or removing device nodes can leave FENVAVEL folders
            // with no devices in them.
            CleanUpFenvavelNodes();

            // The group is expanded after each update, even if the user collapsed it.
            if (!Expanded)
            {
                Expand();
            }
        }

        /// <summary>
        /// This will clean up all empty FENVAVEL nodes.
        /// </summary>
        private void CleanUpFenvavelNodes()
        {
            NetworkTreeNodeCollection nodes = Nodes;
            // Iterates backward so RemoveAt doesn't shift the indexes still to be visited.
            for (int i = nodes.Count - 1 ; i > -1 ; i--)
            {
                var node = nodes[i] as NetworkTreeFENVAVELNode;
                if (node == null)
                {
                    continue;
                }
                
                // Children are cleared first so that a FENVAVEL node left holding only empty groups is
                // removed too.
                RemoveEmptyNodes(node.Nodes);
                if (node.Nodes.Count == 0)
                {
                    nodes.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Removes non-device nodes whose subtrees hold no device. Device nodes are kept even
        /// though they have placeholder or folder children.
        /// </summary>
        private void RemoveEmptyNodes(NetworkTreeNodeCollection nodes)
        {
            for (int j = nodes.Count - 1; j > -1; j--)
            {
                NetworkTreeNode node = nodes[j];
                if ((node is NetworkTreeDeviceNode) == false)
                {
                    RemoveEmptyNodes(node.Nodes);
                    if (node.Nodes.Count == 0)
                    {
                        nodes.RemoveAt(j);
                    }
                }
            }
        }

        /// <summary>
        /// Update the passed in tree node to reflect the current state of the datasource.
        /// </summary>
        /// <param name="desiredPath">The desired path containing the Node's data source.</param>
        /// <param name="node">The node to update.</param>
        private void UpdateNode(SolmetorDeviceTreePath desiredPath, NetworkTreeDeviceNode node)
        {
            if (node == null)
            {
                return;
            }

            string currentText = node.Text;

            // we can only update the text because this node path should never change
            string newText = RetrieveDeviceName(desiredPath);

            // Returning early when the text is unchanged avoids an unneeded remove and reinsert,
            // which would disturb the selection.
            if (string.Compare(newText, currentText, StringComparison.CurrentCulture) == 0)
            {
                return;
            }

            node.Text = newText;
            NetworkTreeNode parent = node.Parent;
            if (parent != null)
            {
                // Removing the node drops its selection, so the selection is saved here and
                // restored after the node is reinserted.
                bool selected = node.Selected;
                // remove the node, then add in sorted order
                parent.Nodes.Remove(node);

                // Device nodes are sorted by Sensor.Name, so a change to the shown text alone may
                // leave the node at the same index.
                InsertSorted(node, parent.Nodes);
                
                node.Selected = selected;
                if (selected)
                {
                    node.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Walks up the parent chain looking for this group.
        /// </summary>
        /// <param name="node">The node to see if it is orphaned.</param>
        /// <returns>true if it's an orphan, false otherwise.</returns>
        private bool IsOrphaned(NetworkTreeNode node)
        {
            // The search starts at the parent, so a detached node with no parent counts as
            // orphaned.
            NetworkTreeNode parent = node.Parent;
            while (parent != null)
            {
                if (parent == this)
                {
                    return false;
                }
                parent = parent.Parent;
            }
            return true;
        }

        /// <summary>
        /// Ensure that there is a path to hold this node.
        /// </summary>
        /// <param name="treePath">The tree path for the node to add.</param>
        private void AddNewPathToTree(SolmetorDeviceTreePath treePath)
        {
            // Recorded before any node is built, so the entry stays in mDevicePaths even if
            // building the nodes throws.
            mDevicePaths.Add(treePath);

            NetworkTreeNodeCollection nodes = Nodes;
            // Empty segments are dropped, so an empty Path puts the device directly under the
            // group. For example, "srv\\Line1" gives two chunks.
            string[] chunks = treePath.Path.Split(new[] { '\\' },
                StringSplitOptions.RemoveEmptyEntries);
            int imageIndex = 0;

            for (int i = 0 ; i < chunks.Length ; i++)
            {
                string chunk = chunks[i];
                // At the first level FindNode matches a FENVAVEL node by Host against the chunk, so a
                // FENVAVEL node is reused only when the host equals that text.
                NetworkTreeNode node = FindNode(nodes, chunk);
                if (node == null)
                {
                    // The first segment becomes a FENVAVEL node named after Status.FenvavelServer instead of
                    // the chunk. A non-empty path comes only with a non-null Status, so Status is
                    // set here.
                    if (i == 0)
                    {
                        node = new NetworkTreeFENVAVELNode(treePath.Status.FenvavelServer);
                        imageIndex = 2;
                    }
                    else
                    {
                        node = new NetworkTreeFENVAVELGroupNode(chunk);
                        imageIndex = 3;
                    }

                    node.ImageIndex = imageIndex;
                    InsertSorted(node, nodes);
                }
                nodes = node.Nodes;
            }

            // The device node always goes into the deepest folder, and its creation sets
            // treePath.CurrentNode.
            NetworkTreeNode deviceNode = CreateDevicePathNode(treePath);
            InsertSorted(deviceNode, nodes);
        }

        /// <summary>
        /// Keeps each collection ordered as FENVAVEL nodes, then group nodes, then device nodes, each
        /// sorted ascending by its own key. A node of any other type is not inserted.
        /// </summary>
        private void InsertSorted(NetworkTreeNode node, NetworkTreeNodeCollection nodes)
        {
            int index = 0;
            if (node is NetworkTreeFENVAVELNode) // add the fenvavel node first
            {
                // find the first non-fenvavel node
                var fenvavelNode = node as NetworkTreeFENVAVELNode;

                // Stops at the first FENVAVEL node that sorts at or after the new one, so an equal key
                // is inserted before the existing node.
                while ((index < nodes.Count) &&
                        (nodes[index] is NetworkTreeFENVAVELNode) &&
                        (CompareNodes((NetworkTreeFENVAVELNode)nodes[index], fenvavelNode) < 0))
                {
                    index++;
                }
            }
            else if (node is NetworkTreeFENVAVELGroupNode) // add the group after the fenvavel
            {
                // find the first non-cnxgroup node
                var groupNode = node as NetworkTreeFENVAVELGroupNode;
                // Groups always follow every FENVAVEL node, whatever their names.
                while ((index < nodes.Count) && (nodes[index] is NetworkTreeFENVAVELNode))
                {
                    index++;
                }

                while ((index < nodes.Count) &&
                        (nodes[index] is NetworkTreeFENVAVELGroupNode) &&
                        (CompareNodes((NetworkTreeFENVAVELGroupNode)nodes[index], groupNode) < 0))
                {
                    index++;
                }
            }
            else if (node is NetworkTreeDeviceNode) // add the device at the end.
            {
                var deviceNode = node as NetworkTreeDeviceNode;

                // Devices go after every non-device node, including the "+" placeholder.
                while ((index < nodes.Count) && ((nodes[index] is NetworkTreeDeviceNode) == false))
                {
                    index++;
                }

                while ((index < nodes.Count) &&
                    (nodes[index] is NetworkTreeDeviceNode) &&
                    (CompareNodes((NetworkTreeDeviceNode)nodes[index], deviceNode) < 0))
                {
                    index++;
                }
            }
            else
            {
                return;
            }

            nodes.Insert(index, node);
        }

        private int CompareNodes(NetworkTreeFENVAVELNode node1, NetworkTreeFENVAVELNode node2)
        {
            // Culture-sensitive, case-sensitive comparison of host names; null sorts first.
            return String.Compare(node1.Host, node2.Host);
        }

        private int CompareNodes(NetworkTreeFENVAVELGroupNode node1, NetworkTreeFENVAVELGroupNode node2)
        {
            return String.Compare(node1.Text, node2.Text);
        }

        private int CompareNodes(NetworkTreeDeviceNode node1, NetworkTreeDeviceNode node2)
        {
            // Sorts on the device name, not on the node text, so a " (fenvavel name)" suffix doesn't
            // affect the order.
            return String.Compare(node1.Sensor.Name, node2.Sensor.Name);
        }

        // Seaches for a node in the given collection and returns the node
        private NetworkTreeNode FindNode(NetworkTreeNodeCollection nodes, string text)
        {
            // Returns the first match, so two siblings that match the same text can't both be
            // found.
            foreach (NetworkTreeNode node in nodes)
            {
                if (IsNodeEqual(node, text))
                {
                    return node;
                }
            }
            return null;
        }
        private bool IsNodeEqual(NetworkTreeNode node, string text)
        {
            if (node is NetworkTreeFENVAVELNode)
            {
                var fenvavelNode = node as NetworkTreeFENVAVELNode;
                return String.Equals(fenvavelNode.Host, text);
            }
            if (node is NetworkTreeDeviceNode)
            {
                var deviceNode = node as NetworkTreeDeviceNode;
                // A device node with no sensor never matches.
                return (deviceNode.Sensor != null) && string.Equals(deviceNode.Sensor.Name, text);
            }
            return string.Equals(node.Text, text);
        }

        private string RetrieveDeviceName(SolmetorDeviceTreePath devicePath)
        {
            // Text is "name" when the FENVAVEL name is missing or the same, otherwise "name (fenvavelName)".
            // For example, "Cam1" with FENVAVEL name "LineA" gives "Cam1 (LineA)".
            string displayName = devicePath.Device.Name;
            string fenvavelName = displayName; 
            if (devicePath.Status != null)
            {
                fenvavelName = devicePath.Status.FenvavelNameOfDevice;
                if (string.IsNullOrEmpty(fenvavelName))
                {
                    fenvavelName = displayName;
                }
            }

            return string.Equals(displayName, fenvavelName) ?
                displayName :
                string.Format(@"{0} ({1})", displayName, fenvavelName);
        }

        /// <summary>
        /// Update the device for the editor since the object could have been deleted and
        /// we need to update our object in memory or the whole thing could be discarded
        /// and re-added.
        /// </summary>
        /// <param name="node">The node to update.</param>
        /// <param name="device">The device reference.</param>
        private void UpdateDeviceReference(NetworkTreeNode node, ISolmetorDevice device)
        {
            if (node is NetworkTreeDeviceNode)
            {
                var treeDeviceNode = (NetworkTreeDeviceNode) node;
                // A reference comparison; the handler is moved to the new device object only when
                // the instance has changed.
                if (treeDeviceNode.Sensor != device)
                {
                    // SetSensor is used because the Sensor setter throws on dynamic nodes, and
                    // every node this group builds is dynamic.
                    treeDeviceNode.SetSensor(device);
                }
            }
        }

        private NetworkTreeNode CreateDevicePathNode(SolmetorDeviceTreePath path)
        {
            NetworkTreeDeviceNode node = CreateDynamicDeviceNode(path.Device);
            node.Text = RetrieveDeviceName(path);
            path.CurrentNode = node;
            OnAddingDynamicHost(node);
            return node;
        }

        private NetworkTreeDeviceNode CreateDynamicDeviceNode(ISolmetorDevice sensor)
        {
            // Built as dynamic, so the public Sensor setter is closed to it.
            var node = new NetworkTreeDeviceNode(sensor, mEnumerator.ExplorerContext, true);
            node.ImageIndex = DynamicNodeImageIndex;
            // The "+" child lets the node show as expandable before its folders have been listed.
            node.AddPlaceholderNode();
            return node;
        }

        private void mEnumerator_SensorListChanged(object sender, SensorListChangedEventArgs e)
        {
            // Raised by the enumerator, maybe on another thread; the update is routed through the
            // base class.
            BeginDynamicUpdate(e.Refresh);
        }
    }
}
