/*
 * Each device enumerator added to this tree gets one root group node, and every node's icon is
 * chosen from the icon size and from whether its sensor is currently shown in a view. The sensors
 * being shown are tracked as SensorID strings in mViewShowing; SetShowingView updates that list
 * and redraws only the matching node, while LargeIcons rebuilds the image list and refreshes every
 * node. Expanding a device node fills it on demand with the device's folders. SetExplorerInterface
 * must come before AddEnumerator, because the explorer context is handed to an enumerator only
 * when it is added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Cognex.Explorer;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Explorer
{
	public class ExplorerTreeControl : Cognex.InSight.Controls.NetworkTreeControl
	{
		private readonly IContainer components;

		private ISolmetorExplorer mExplorerInterface;

		/// <summary>
		/// Holds the enumerators added so far, each one once; the list is cleared on dispose.
		/// </summary>
		private readonly ArrayList mEnumerators = new ArrayList();
		private Hashtable mImageHash = new Hashtable();
		private bool mLargeIcons;
		/// <summary>
		/// SensorIDs of the sensors currently shown in a view; a node whose sensor's ID is here
		/// gets the showing variant of its icon.
		/// </summary>
		private readonly ArrayList mViewShowing = new ArrayList();

		public ExplorerTreeControl()
		{
			InitializeComponent();

			this.HelpRequested += ExplorerTreeControl_HelpRequested;
            this.NodeExpandedChanging += ExplorerTreeControl_NodeExpandedChanging;

			// The order matters: FolderClosed is added first, so index 0, used as the default
			// ImageIndex, is the closed folder.
			this.ImageList.Images.Clear();
			ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FolderClosed, false, true), this.ImageList, "FolderClosed");
			ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FolderOpened, false, true), this.ImageList, "FolderOpen");
			ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FenvavelRoot, false, true), this.ImageList, "FenvavelRoot");
			ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FenvavelGroup, false, true), this.ImageList, "FenvavelGroup");

			this.ImageIndex = 0;	// Default folder icon
		}

		internal void SetExplorerInterface(ISolmetorExplorer explorer)
		{
			mExplorerInterface = explorer;
		}

        /// <summary>
        /// Changing the size clears the image list and refills it in the constructor's order, so
        /// key names and index 0 keep their meaning, then refreshes every node's image.
        /// </summary>
        public bool LargeIcons
        {
            get { return mLargeIcons; }
            set
            {
                if (mLargeIcons != value)
                {
                    mLargeIcons = value;
                    this.ImageList.Images.Clear();

                    if (mLargeIcons)
                    {
                        // Rows are 4 pixels taller than the icons in both sizes.
                        this.ItemHeight = 36;
                        this.ImageList.ImageSize = new Size(32, 32);
                    }
                    else
                    {
                        this.ItemHeight = 20;
                        this.ImageList.ImageSize = new Size(16, 16);
                    }

                    ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FolderClosed, mLargeIcons, true), this.ImageList, "FolderClosed");
                    ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FolderOpened, mLargeIcons, true), this.ImageList, "FolderOpen");
                    ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FenvavelRoot, mLargeIcons, true), this.ImageList, "FenvavelRoot");
                    ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FenvavelGroup, mLargeIcons, true), this.ImageList, "FenvavelGroup");
                    UpdateImages(Nodes);

                    FullRefresh();
                }
            }
        }

        /// <summary>
        /// ShowLines, ShowRootLines and CheckBoxes are each flipped, the control is refreshed, and
        /// then they are flipped back, so their final values equal the starting ones; after that
        /// the first root node is expanded.
        /// </summary>
        private void FullRefresh()
        {
            this.ShowLines = !this.ShowLines;
            this.ShowRootLines = !this.ShowRootLines;
            this.CheckBoxes = !this.CheckBoxes;
            Refresh();
            this.ShowLines = !this.ShowLines;
            this.ShowRootLines = !this.ShowRootLines;
            this.CheckBoxes = !this.CheckBoxes;
            // Open the first root
            if (this.Nodes.Count > 0)
            {
                this.Nodes[0].Expand();
            }
        }

		/// <summary>
		/// Depth-first, refreshing each node before its children.
		/// </summary>
		private void UpdateImages(Controls.NetworkTreeNodeCollection nodes)
		{
			foreach (Controls.NetworkTreeNode node in nodes)
			{
				node.RefreshImage(this.LargeIcons, this.IsShowing(node));
				if (node.Nodes.Count > 0)
				{
					this.UpdateImages(node.Nodes);
				}
			}
		}

		/// <summary>
		/// Adding the same enumerator twice is ignored. The new root node gets its image before it
		/// is inserted, and its descendants get theirs afterwards through TraverseForEach.
		/// </summary>
		public void AddEnumerator(ISolmetorDeviceEnumerator enumerator)
		{
			if (!mEnumerators.Contains(enumerator))
			{
				mEnumerators.Add(enumerator);
				if (mExplorerInterface != null)
					enumerator.ExplorerContext = mExplorerInterface;
				Controls.ExplorerTreeGroup rootNode = new Controls.ExplorerTreeGroup(enumerator, this);
                rootNode.RefreshImage(this.LargeIcons, this.IsShowing(rootNode));
				this.AddingDynamicHost += new Controls.NetworkTreeEventHandler(this.ExplorerTreeControl_BeforeDynamicHostAdded);
				this.Nodes.Add(rootNode);
                this.TraverseForEach(rootNode.Nodes, RefreshImage);
			}
		}

        /// <summary>
        /// Post-order: children are visited before their parent.
        /// </summary>
        private void TraverseForEach(Cognex.InSight.Controls.NetworkTreeNodeCollection nodes, Action<Controls.NetworkTreeNode> forEach)
        {
            foreach (Controls.NetworkTreeNode node in nodes)
            {
                this.TraverseForEach(node.Nodes, forEach);
                forEach.Invoke(node);
            }
        }

        /// <summary>
        /// Breadth-first search: the list of collections grows while it is walked, so shallower
        /// matches are found first, and the search stops at the first one. Returns null when
        /// nothing matches.
        /// </summary>
        private Controls.NetworkTreeNode TraverseFind
            (Controls.NetworkTreeNodeCollection nodes, Func<Controls.NetworkTreeNode, bool> predicate)
        {
            List<Controls.NetworkTreeNodeCollection> nodeCollections
                = new List<Controls.NetworkTreeNodeCollection>();

            nodeCollections.Add(nodes);

            Controls.NetworkTreeNode result = null;

            for (int i = 0; null == result && i < nodeCollections.Count; ++i)
            {
                Controls.NetworkTreeNodeCollection nodeCollection = nodeCollections[i];
                for (int j = 0; null == result && j < nodeCollection.Count; ++j)
                {
                    Controls.NetworkTreeNode node = nodeCollection[j];
                    if (predicate.Invoke(node))
                        result = node;
                    nodeCollections.Add(node.Nodes);
                }
            }

            return result;
        }

		private void RefreshImage(Controls.NetworkTreeNode node)
		{
			node.RefreshImage(this.LargeIcons, this.IsShowing(node));
		}	

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mEnumerators.Clear();

				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
		}

		public IList Enumerators
		{
			get { return mEnumerators; }
		}

		/// <summary>
		/// BeginUpdate and EndUpdate wrap the refresh of every enumerator so the tree updates once
		/// for the whole batch.
		/// </summary>
		public void RefreshSensors()
		{
			this.BeginUpdate();
			foreach (ISolmetorDeviceEnumerator enumerator in Enumerators)
			{
				enumerator.Refresh();
			}
			this.EndUpdate();
		}

		/// <summary>
		/// Only device nodes can be showing; any other node type gets false.
		/// </summary>
		private bool IsShowing(Controls.NetworkTreeNode node)
		{
			var treeDeviceNode = node as Controls.NetworkTreeDeviceNode;
			return treeDeviceNode != null && this.IsShowing(treeDeviceNode.Sensor);
		}

		private bool IsShowing(ISolmetorDevice sensor)
		{
			bool showing = false;

			if (sensor != null)
				showing = mViewShowing.Contains(sensor.SensorID);

			return showing;
		}

		/// <summary>
		/// A null ID is looked up as the empty string.
		/// </summary>
		private bool IsShowing(string sensorID)
		{
			return mViewShowing.Contains(sensorID ?? string.Empty);
		}

        public Image GetImage(ISolmetorDevice sensor)
		{
			return sensor.GetImage(this.LargeIcons, this.IsShowing(sensor));
		}

		/// <summary>
		/// Sets the specified sensor to be showing in the view control (or not).
		/// </summary>
		internal void SetShowingView(ISolmetorDevice sensor, bool showing)
		{
			var sensorID = sensor?.SensorID;
			this.SetShowingView(sensorID, showing);
		}

		/// <summary>
		/// Adds or removes the ID only when the state really changes, and returns without touching
		/// the tree if it already matches. Otherwise the first node, found breadth-first, whose
		/// sensor has this ID gets its image refreshed while drawing is suspended.
		/// </summary>
		internal void SetShowingView(string sensorID, bool showing)
		{
			if (showing && !this.IsShowing(sensorID))
				mViewShowing.Add(sensorID);
			else if (!showing && this.IsShowing(sensorID))
				mViewShowing.Remove(sensorID);
			else
				return;
            
            var replacementNode = TraverseFind(this.Nodes, (Controls.NetworkTreeNode node) => 
            {
                var castNode = node as Controls.NetworkTreeDeviceNode;
                if (null == castNode || null == castNode.Sensor)
                    return false;

                return castNode.Sensor.SensorID == sensorID;
            });

            if (null != replacementNode)
            {
                this.SuspendDrawing();
                this.RefreshImage(replacementNode);
                this.ResumeDrawing();
            }
		}

        /// <summary>
        /// Runs before a node's expansion state changes; work happens only when a device node is
        /// about to expand.
        /// </summary>
        void ExplorerTreeControl_NodeExpandedChanging(object sender, Telerik.WinControls.UI.RadTreeViewCancelEventArgs e)
        {
            var currentNode = e.Node;
            if (null != currentNode && false == currentNode.Expanded)
            {
                var deviceFolderNode = e.Node as Controls.NetworkTreeDeviceNode;
                if (null != deviceFolderNode)
                {
                    Cursor beforeCursor = this.Cursor;
                    this.Cursor = Cursors.WaitCursor;

                    // Old folder children are dropped so each expansion lists the folders afresh.
                    deviceFolderNode.RemoveNonDeviceChildNodes();

                    try
                    {
                        int iFileIndex = 0;
                        // Lists the device's top level; only directories become child nodes,
                        // inserted at the front in listing order ahead of the remaining device
                        // children.
                        foreach (ISolmetorDeviceFileInfo fileInfo in deviceFolderNode.Sensor.ListFiles(mExplorerInterface, string.Empty, string.Empty))
                        {
                            if ((fileInfo.Attributes & SolmetorDeviceFileAttributes.Directory) == SolmetorDeviceFileAttributes.Directory)
                            {
                                var newNode = new Controls.NetworkTreeDeviceFolderNode(fileInfo);
                                newNode.ImageIndex = 0;	// Default folder icon
                                deviceFolderNode.Nodes.Insert(iFileIndex, newNode);
                                iFileIndex++;
                            }
                        }
                    }
                    catch
                    {
                        // Error obtaining files
                    }

                    // A failed listing is swallowed by the catch, so the cursor is still restored
                    // and the node may simply end up without folders.
                    this.Cursor = beforeCursor;

                    // Expansion is cancelled when the node has no children at all, so an expanded
                    // node is never empty.
                    e.Cancel = 0 == deviceFolderNode.Nodes.Count;
                }
            }
        }

        private void ExplorerTreeControl_BeforeDynamicHostAdded(object sender, Controls.NetworkTreeEventArgs e)
        {
            this.RefreshImage(e.SelectedNode);
        }

        private void ExplorerTreeControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Cognex.InSight.Controls.SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.Explorer.Resources.Explorer.ExplorerTreeControlHelpTopic);
        }
    }
}
