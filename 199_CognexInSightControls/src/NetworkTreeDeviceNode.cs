using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using Cognex.InSight.Sensor;
using Cognex.InSight.Net;
using Cognex.InSight.Controls.Resources;
using Cognex.Explorer;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A tree node representing a device.
    /// </summary>
    public class NetworkTreeDeviceNode : NetworkTreeNode
    {
        /// <summary>
        /// Dynamic nodes belong to a group: their Sensor setter throws, and RemoveNotify leaves
        /// their sensor in place.
        /// </summary>
        internal bool m_dynamic;
        internal ISolmetorDevice m_sensor;
        internal ISolmetorExplorer m_explorer;
        /// <summary>
        /// False once folder nodes have been filled in; it tells the file-change handler to reset
        /// an unexpanded node to its placeholder state.
        /// </summary>
        private bool m_defaultState = true; // used to appropriately collapse the node

        /// <summary>
        /// Create a node associated with a Insight sensor.
        /// </summary>
        /// <param name="sensor">The sensor associated with this node</param>
        /// <exception cref="ArgumentNullException"><paramref name="sensor"/> is null</exception>
        public NetworkTreeDeviceNode(ISolmetorDevice sensor, ISolmetorExplorer explorer)
            : base(sensor.Name)
        {            
            // The explorer is stored before Sensor is set, because the file-list handler uses it.
            m_explorer = explorer;
            ImageIndex = 13;

            // The node is never dynamic at this point, so the setter doesn't throw.
            Sensor = sensor;
        }
        /// <summary>
        /// Create a node associated with a Insight.
        /// </summary>
        /// <param name="sensor">The sensor associated with this node</param>
        /// <param name="dynamic"><b>True</b> if this node is to be treated as
        /// a dynamic node (will be removed automatically on refresh), otherwise false</param>
        /// <exception cref="ArgumentNullException"><paramref name="sensor"/> is null</exception>
        internal NetworkTreeDeviceNode(ISolmetorDevice sensor, ISolmetorExplorer explorer, bool dynamic)
            : this(sensor, explorer)
        {
            m_dynamic = dynamic;
            ImageIndex = 13;
        }

        /// <summary>
        /// Dispose the node.
        /// </summary>
        public override void Dispose()
        {
            // Unhooks FileListChanged so the device no longer holds a reference to this node.
            SetSensor(null);
            base.Dispose();
        }

        /// <summary>
        /// Refresh the node image
        /// </summary>
        /// <param name="useLargeImage">Use the large or small image</param>
        /// <param name="isViewShowing">Is the attached view showing</param>
        public override void RefreshImage(bool useLargeImage, bool isViewShowing)
        {
            // Throws if the sensor has been cleared, for example after Dispose.
            Image image = Sensor.GetImage(useLargeImage, isViewShowing);
            SetImage(image);
        }

        /// <summary>
        /// Gets or sets the sensor that is presented by this node
        /// </summary>
        public ISolmetorDevice Sensor
        {
            get { return m_sensor; }
            set
            {
                if (m_dynamic)
                {
                    throw new NotSupportedException(EditControls.NetworkTreeCantSetSensorException);
                }
                SetSensor(value);
            }
        }

        /// <summary>
        /// Sets the sensor
        /// </summary>
        /// <param name="device">The device to set.</param>
        internal void SetSensor(ISolmetorDevice device)
        {
            // The old handler is always removed before the new one is added, so the node is
            // subscribed to at most one device.
            if (m_sensor != null)
            {
                m_sensor.FileListChanged -= m_sensor_FileListChanged;
            }
            m_sensor = device;
            if (m_sensor != null)
            {
                m_sensor.FileListChanged += m_sensor_FileListChanged;
            }
        }

        internal override void RemoveNotify()
        {
            // Only non-dynamic nodes drop their sensor on removal; a dynamic node keeps its device
            // and is disposed by its owning group.
            if (!m_dynamic)
            {
                Sensor = null;
            }
            base.RemoveNotify();
        }

        /// <summary>
        /// Readonly property that is true if the node was created by a dynamic group node
        /// and will be removed by that group node's parent.
        /// </summary>
        public bool IsDynamic
        {
            get { return m_dynamic; }
        }

        /// <summary>
        /// Removes all the child nodes except the device nodes.  This includes both
        /// folder and job nodes.
        /// </summary>
        public void RemoveNonDeviceChildNodes()
        {
            // Iterates backward so RemoveAt doesn't skip nodes. This also removes the "+"
            // placeholder.
            for (int i = Nodes.Count - 1; i > -1; i--)
            {
                NetworkTreeNode node = Nodes[i];
                if ((node is NetworkTreeDeviceNode) == false)
                    Nodes.RemoveAt(i);
            }
        }

        /// <summary>
        /// Fired when the file list changes on the sensor.  Rebuilds the folder nodes
        /// when the node is expanded.
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event arguments</param>
        private void m_sensor_FileListChanged(object sender, EventArgs e)
        {
            var device = sender as ISolmetorDevice;
            // File events can arrive after the tree is gone, so the tree is checked before
            // anything is touched.
            if (device == null || TreeView == null || TreeView.IsDisposed)
            {
                return;
            }

            ISolmetorDeviceFileInfo[] fileArray  = null;
            if (Expanded)
            {
                try
                {
                    // Files are listed only while the node is expanded; a listing failure is
                    // treated the same as a collapsed node.
                    fileArray  = device.ListFiles(m_explorer, string.Empty, string.Empty);
                }
                catch (Exception)
                {
                }
            }

            if (fileArray  == null)
            {
                // A collapsed node that is still in its default state is left alone, so extra "+"
                // nodes don't pile up.
                if (Expanded || !m_defaultState)
                {
                    // remove all nodes and leave a '+' of expansion ability
                    RemoveNonDeviceChildNodes();
                    Collapse();
                    AddPlaceholderNode();
                    m_defaultState = true;
                }
                return;
            }            

            // re-add nodes
            var folderNodeList = new List<NetworkTreeNode>();
            // Only directories become child nodes; plain files are skipped.
            for (int i = 0; i < fileArray .Length; i++)
            {
                ISolmetorDeviceFileInfo info = fileArray [i];
                if ((info.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory)
                {
                    var folderNode = new NetworkTreeDeviceFolderNode(info);
                    folderNode.ImageIndex = 0;
                    folderNodeList.Add(folderNode);
                }
            }
            // Old children are removed only after the new list is built, so an exception above
            // leaves the current nodes as they were.
            RemoveNonDeviceChildNodes();
            Nodes.AddRange(folderNodeList.ToArray());
            m_defaultState = false;
        }

        internal void AddPlaceholderNode()
        {
            // An expanded node gets no placeholder, because its real children are shown instead.
            if (Expanded)
            {
                return;
            }

            Nodes.Add(new NetworkTreeNode("+"));
        }
    }
}
