/*
 * Extends the tree view control so that tracked CogTreeNode objects receive the mouse, keyboard,
 * drag, expand and label events aimed at them, and so that link collections keep each target
 * node's SourceNode in step. StartTracking and StopTracking must be called in pairs for each node:
 * they hook and unhook node and link events, reference-count the node's image in one shared
 * ImageList, and keep the list of nodes with anonymous link sources. The window procedure
 * intercepts native insert, delete, expand and custom-draw messages to call RerouteLinks or
 * PurgeStaleLinks and to paint each item in its node's own colors. During a drag, the node under
 * the cursor temporarily takes the dragged node as its source, and that change is undone when the
 * cursor leaves or drops. Hovering over a node starts a short timer that then shows the node's
 * owner-drawn tooltip.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Manages the hierarchical tree of nodes that make up the data model.
    /// </summary>
    public class CogTreeView : CogTreeViewBase
    {
        # region member variables
        public enum CogNodeAnchorConstants
        {
            None = 0,
            Top = 1,
            Bottom = 2,
            // The side a terminal manager node's links attach to (339's [Inputs]/[Outputs] nodes); for the order of
            // the nodes these are free, like None.
            Left = 3,
            Right = 4
        }
        /// <summary>
        /// Owns the ImageList and ToolTip created in InitializeComponent, so both are disposed
        /// along with it in Dispose.
        /// </summary>
        private IContainer components;
        private ImageList NodeImages;
        /// <summary>
        /// Nodes between StartTracking and StopTracking; StartTracking throws on a duplicate and
        /// StopTracking throws on a node that is not in this list.
        /// </summary>
        private ArrayList TrackedNodes_ = new ArrayList();
        /// <summary>
        /// Node under the last mouse-down; it gets the matching mouse-up even if the button is
        /// released over another node, and is then cleared.
        /// </summary>
        private CogTreeNode ClickedNode_;
        /// <summary>
        /// Anchor of a Shift range selection, set on each AfterSelect by node_AfterSelect.
        /// </summary>
        private CogTreeNode ActiveNode_;
        /// <summary>
        /// Set only while the dragged node's OnItemDrag runs; the temporary link methods return at
        /// once when it is null.
        /// </summary>
        private CogTreeNode DragNode_;
        /// <summary>
        /// Node currently under the drag cursor, kept so the view can tell when the cursor moves to
        /// a different node.
        /// </summary>
        private CogTreeNode DropNode_;
        private CogTreeNode HoveredNode_;
        /// <summary>
        /// Maps each tracked node to the Image it held when AddRefNodeImage ran, null included; it
        /// serves as the reference count for entries in NodeImages.
        /// </summary>
        private Hashtable NodeImages_ = new Hashtable();
        /// <summary>
        /// Source the drop node had before the temporary drag link was applied, put back by
        /// RemoveTemporaryDragDropLink.
        /// </summary>
        private CogTreeNode DropNodeSourceNode_;
        /// <summary>
        /// Drop node's Value saved before the temporary link, or null if reading it threw.
        /// </summary>
        private Object _DropNodeValue;
        private ToolTip mToolTips;
        /// <summary>
        /// Targets of the links being cleared, filled in Links_Clearing and emptied in
        /// Links_Cleared, since the links can no longer be enumerated once the collection is empty.
        /// </summary>
        private ArrayList _OrphanedNodes = new ArrayList();
        private ArrayList _nodesWithAnonymousSourceArrayList = new ArrayList();
        // Cached copy of the array returned by GetNodesWithAnonymousSource.
        // Calling ToArray on _nodesWithAnonymousSourceArrayList every time
        // GetNodesWithAnonymousSource is called is too expensive.
        // So we toggle _isNodesWithAnonymousSourceDirty when the values in
        // the arraylist change, so ToArray only gets called when needed.
        private bool _isNodesWithAnonymousSourceDirty = false;
        /// <summary>
        /// Starts empty, so callers get a zero-length array before any node registers.
        /// </summary>
        private CogTreeNode[] _nodesWithAnonymousSource = new CogTreeNode[0];
        /// <summary>
        /// Last mouse position over a node; the tooltip is shown just below it when the timer
        /// fires.
        /// </summary>
        private int lastKnownX;
        private int lastKnownY;
        /// <summary>
        /// Not added to components, so Dispose disposes it explicitly.
        /// </summary>
        Timer toolTipTimer = new Timer();
        private bool mShowNodeToolTips = false;
        #endregion
        public CogTreeView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The fallback icon is read from the assembly's embedded resources.
            System.Type type = typeof(CogTreeView);
            NodeImages.Images.Add(new System.Drawing.Icon(type.Assembly.GetManifestResourceStream("Cognex.VisionPro.Icons.Unknown.ico")));
            // InitializeComponent leaves NodeImages empty, so this is index 0 and becomes the
            // view's default ImageIndex; no node maps to it in NodeImages_, so ReleaseNodeImage
            // never removes it.
            ImageIndex = NodeImages.Images.Count - 1;
        }
        protected override void Dispose(bool disposing)
        {
            // The timer is disposed only on the managed path, as the components container is.
            if (disposing)
                toolTipTimer.Dispose();
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the nodes that have anonymous sources.
        /// </summary>
        /// <returns>An array of nodes w/ anonymous sources</returns>
        public CogTreeNode[] GetNodesWithAnonymousSource()
        {
            // The array is rebuilt only after RegisterNodeWithAnonymousSource or
            // UnregisterNodeWithAnonymousSource changed the list; otherwise the same array
            // instance is returned, so a change a caller makes to it shows up in later calls.
            if (_isNodesWithAnonymousSourceDirty)
            {
                _nodesWithAnonymousSource = (CogTreeNode[])_nodesWithAnonymousSourceArrayList.ToArray(typeof(CogTreeNode));
                _isNodesWithAnonymousSourceDirty = false; 
            }
            return _nodesWithAnonymousSource;
        }

        /// <summary>
        /// Virtual wrapper so nodes start drags through the view; Control.DoDragDrop blocks until
        /// the drag ends.
        /// </summary>
        public virtual DragDropEffects DoDragDropNode(Object data, DragDropEffects allowedEffects)
        {
            return DoDragDrop(data, allowedEffects);
        }

        /// <summary>
        /// Return the node nearest to the given location.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        /// <returns>The node nearest to the given location.</returns>
        public CogTreeNode GetNodeNearest(int x, int y)
        {
            // Both coordinates count, so the scan measures the real distance from the point to
            // each node.
            return GetNodeNearest(true, x, true, y);
        }


        /// <summary>
        /// Return the node nearest to the given location.
        /// </summary>
        /// <param name="pt">The location.</param>
        /// <returns>The node nearest to the given location.</returns>
        public CogTreeNode GetNodeNearest(Point pt)
        {
            return GetNodeNearest(true, pt.X, true, pt.Y);
        }


        /// <summary>
        /// Return the node nearest to the given X coordinate.
        /// </summary>
        /// <param name="x">The x coordinate.</param>
        /// <returns>The node nearest to the given location.</returns>
        public CogTreeNode GetNodeNearestX(int x)
        {
            // The hit test at the start of the scan uses a y of 0, and during the scan each node's
            // own Top replaces y.
            return GetNodeNearest(true, x, false, 0);
        }


        /// <summary>
        /// Return the node nearest to the given y coordinate.
        /// </summary>
        /// <param name="y">The y coordinate.</param>
        /// <returns>The node nearest to the given location.</returns>
        public CogTreeNode GetNodeNearestY(int y)
        {
            // The hit test at the start uses an x of 0, and during the scan each node's own Left
            // replaces x.
            return GetNodeNearest(false, 0, true, y);
        }


        public void DeselectAllNodes()
        {
            DeselectAllNodes(Nodes);
        }
        /// <summary>
        /// BeginUpdate and EndUpdate enclose the whole recursive pass, so the control repaints once
        /// rather than once per node.
        /// </summary>
        public void DeselectAllNodes(CogTreeNodeCollection nodes)
        {
            BeginUpdate();
            _DeselectAllNodes(nodes, null);
            EndUpdate();
        }
        /// <summary>
        /// Only the nodes that are themselves in ignoreNodes keep their selection; their children
        /// are still deselected, because the recursion runs for every node.
        /// </summary>
        protected void DeselectAllNodesExcept(CogTreeNodeCollection ignoreNodes)
        {
            BeginUpdate();
            _DeselectAllNodes(Nodes, ignoreNodes);
            EndUpdate();
        }
        private void _DeselectAllNodes(CogTreeNodeCollection nodes, CogTreeNodeCollection ignoreNodes)
        {
            foreach (CogTreeNode node in nodes)
            {
                // Contains checks membership in the collection, so a node keeps its state only if
                // that exact node is listed.
                if (ignoreNodes == null || !ignoreNodes.Contains(node))
                {
                    node.Selected = false;
                }
                // Recursion runs for every node, ignored or not, so deselection reaches the whole
                // subtree.
                _DeselectAllNodes(node.Nodes, ignoreNodes);
            }
        }

        protected override void OnBeforeExpand(CogTreeViewBase.CogTreeViewCancelEventArgs e)
        {
            // Expand, collapse and label-edit notifications go only to the node named in the event
            // arguments; the base handlers are not called, so the node decides what happens.
            e.Node.OnBeforeExpand(e);
        }
        protected override void OnAfterExpand(CogTreeViewBase.CogTreeViewEventArgs e)
        {
            e.Node.OnAfterExpand(e);
        }
        protected override void OnBeforeCollapse(CogTreeViewBase.CogTreeViewCancelEventArgs e)
        {
            e.Node.OnBeforeCollapse(e);
        }
        protected override void OnAfterCollapse(CogTreeViewBase.CogTreeViewEventArgs e)
        {
            e.Node.OnAfterCollapse(e);
        }
        protected override void OnAfterLabelEdit(CogTreeViewBase.CogNodeLabelEditEventArgs e)
        {
            e.Node.OnAfterLabelEdit(e);
        }
        protected override void OnClick(EventArgs e)
        {
            // The node is found from the current cursor position, because plain EventArgs carry no
            // coordinates.
            Point mousePos = PointToClient(MousePosition);
            CogTreeNode clickedNode = GetNodeAt(mousePos);
            if (clickedNode != null)
            {
                if (e == null)
                {
                    // When no arguments are given, a left-button MouseEventArgs with a click count
                    // of 2 at the cursor is built, so the node always receives a position.
                    e = new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 2, mousePos.X, mousePos.Y, 0);
                }
                clickedNode.OnClick(e);
            }
        }

        /// <summary>
        /// TreeViewWndProc calls this with EventArgs.Empty for a native left double-click; that is
        /// not null, so on that path the node receives EventArgs.Empty itself.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            Point mousePos = PointToClient(MousePosition);
            CogTreeNode clickedNode = GetNodeAt(mousePos);
            if(clickedNode != null)
            {
                if(e == null)
                {
                    e = new MouseEventArgs(MouseButtons.Left, 2, mousePos.X, mousePos.Y, 0);
                }
                clickedNode.OnDoubleClick(e);
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The hit node is remembered even when null, which makes the mouse-up decide between
            // node handling and the context menu.
            ClickedNode_ = GetNodeAt(e.X, e.Y);
            if(ClickedNode_ != null)
            {
                ClickedNode_.OnMouseDown(e);
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A mouse-up after a press on a node goes to that node and never opens the view's
            // menu.
            if (ClickedNode_ != null)
            {
                ClickedNode_.OnMouseUp(e);
                ClickedNode_ = null;
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // GetContextMenu returns null here, so a menu appears only when a subclass
                // supplies one.
                ContextMenu contextMenu = GetContextMenu();
                if(contextMenu != null)
                {
                    ContextMenu = contextMenu;
                    contextMenu.Show(this, new Point(e.X, e.Y));
                    // Disposal is posted with BeginInvoke, so it runs later from the message queue
                    // rather than inside this mouse handler.
                    MethodInvoker disposeMenu = new MethodInvoker(contextMenu.Dispose);
                    BeginInvoke(disposeMenu);
                    // The menu is attached only while it is shown, so right-clicks over nodes do
                    // not open it.
                    ContextMenu = null;
                }
            }
        }
        protected virtual ContextMenu GetContextMenu()
        {
            return null;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Key events go to every selected node in the tree, not to the focused one; see
            // RecursiveOnSelectedNodeMethod for the order and the Delete handling.
            RecursiveOnSelectedNodeMethod(Nodes, new OnNodeMethod(OnKeyDownProxy), e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            RecursiveOnSelectedNodeMethod(Nodes, new OnNodeMethod(OnKeyPressProxy), e);
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            RecursiveOnSelectedNodeMethod(Nodes, new OnNodeMethod(OnKeyUpProxy), e);
        }
        protected override void OnDragEnter(DragEventArgs e)
        {
            // Drag coordinates are in screen space and must be converted before the hit test.
            DropNode_ = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            if(DropNode_ != null)
            {
                // The temporary link is applied before the node's DragEnter, so the node already
                // sees the dragged node as its source.
                AddTemporaryDragDropLink();
                DropNode_.OnDragEnter(e);
            }
        }
        protected override void OnDragLeave(EventArgs e)
        {
            if(DropNode_ != null)
            {
                // The temporary link is undone while DropNode_ still names the node it was applied
                // to.
                RemoveTemporaryDragDropLink();
                DropNode_.OnDragLeave(e);
                DropNode_ = null;
            }
        }
        protected override void OnDragOver(DragEventArgs e)
        {
            CogTreeNode dropNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            // Enter and leave are raised here only when the cursor moves onto a different node, or
            // onto or off empty space.
            if(DropNode_ != dropNode)
            {
                if(DropNode_ != null)
                {
                    RemoveTemporaryDragDropLink();
                    DropNode_.OnDragLeave(EventArgs.Empty);
                    // The Link effect is cleared when the cursor leaves a node, so only the new
                    // node's DragEnter or DragOver can offer it again.
                    e.Effect &= ~DragDropEffects.Link;
                    DropNode_ = null;
                }
                if(dropNode != null)
                {
                    // Unlike OnDragEnter, the new node's DragEnter runs before its temporary link
                    // is applied.
                    dropNode.OnDragEnter(e);
                    DropNode_ = dropNode;
                    AddTemporaryDragDropLink();
                }
            }
            if(DropNode_ != null)
            {
                DropNode_.OnDragOver(e);
            }
        }
        protected override void OnDragDrop(DragEventArgs e)
        {
            CogTreeNode dropNode = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            // The temporary link is undone before the drop, so the node's drop handler starts from
            // its original source.
            RemoveTemporaryDragDropLink();
            if(dropNode != null)
            {
                dropNode.OnDragDrop(e);
            }
            DropNode_ = null;
        }
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // DragNode_ is set only for the node's OnItemDrag call; a drag started there with
            // DoDragDropNode blocks until it ends, so the drag handlers see DragNode_ during it.
            DragNode_ = e.Item as CogTreeNode;
            if(DragNode_ != null)
            {
                DragNode_.OnItemDrag(e);
                DragNode_ = null;
            }
        }
        /// <summary>
        /// Each call must later be matched by StopTracking; event hooks and the image reference
        /// made here are undone there.
        /// </summary>
        protected internal virtual void StartTracking(CogTreeNode node)
        {
            // Validate that this node isn't already tracked
            if(TrackedNodes_.Contains(node))
            {
                throw new System.ApplicationException();
            }

            // Track the node.
            TrackedNodes_.Add(node);

            // Hook up node to this Control
            node.Changed += new CogChangedEventHandler(node_Changed);
            node.ImageChanging += new EventHandler(node_ImageChanging);
            node.ImageChanged += new EventHandler(node_ImageChanged);
            node.GiveFeedback += new GiveFeedbackEventHandler(node_GiveFeedback);
            node.AfterSelect += new CogTreeNode.CogNodeSelectEventHandler(node_AfterSelect);

            // A node without a link collection is still tracked; only the link event hooks are
            // skipped.
            if (node.Links != null)
            {
                node.Links.Clearing += new EventHandler(Links_Clearing);
                node.Links.Cleared += new EventHandler(Links_Cleared);
                node.Links.InsertedItem += new CogCollectionInsertEventHandler(Links_InsertedItem);
                node.Links.RemovingItem += new CogCollectionRemoveEventHandler(Links_RemovingItem);
                node.Links.ReplacingItem += new CogCollectionReplaceEventHandler(Links_ReplacingItem);
                node.Links.RemovedItem += new CogCollectionRemoveEventHandler(Links_RemovedItem);
                node.Links.ReplacedItem += new CogCollectionReplaceEventHandler(Links_ReplacedItem);
            }

            // Generate the image for the node if not already generated
            if(NodeImages_.Contains(node))
            {
                // AddRefNodeImage adds the node to a Hashtable, which would throw on a duplicate
                // key, so the view checks for the node first and throws its own error.
                throw new System.ApplicationException(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkCannotAddNode"));
            }
            if(ImageList == null)
            {
                // The shared list is assigned only if none is set, so an ImageList that was
                // already assigned is kept.
                ImageList = NodeImages;
            }
            AddRefNodeImage(node);
            // Nodes with an anonymous link source are also recorded for
            // GetNodesWithAnonymousSource.
            if (node.HasAnonymousLinkSource)
                RegisterNodeWithAnonymousSource(node);
        }
        /// <summary>
        /// Removes the node from the control, validates and drops the tracking record, and undoes
        /// every hook and image reference StartTracking made.
        /// </summary>
        protected internal virtual void StopTracking(CogTreeNode node)
        {
            // Remove the node from the tree
            if(node.TreeView != null)
            {
                // A node shown in another view cannot be stopped here.
                if(node.TreeView != this)
                {
                    throw new System.ApplicationException();
                }
                // After disposal the native tree is gone, so the node is not removed from it.
                if(!IsDisposed)
                {
                    node.Remove();
                }
            }

            // Validate that this node is tracked
            if(!TrackedNodes_.Contains(node))
            {
                throw new System.ArgumentException("node", "Instructed to stop tracking a node not currently being tracked");
            }

            // Stop tracking the node
            TrackedNodes_.Remove(node);

            // Unhook node's events.
            node.Changed -= new CogChangedEventHandler(node_Changed);
            // Each new delegate still unhooks the handler added in StartTracking, because delegate
            // removal matches by target and method rather than by instance.
            node.ImageChanging -= new EventHandler(node_ImageChanging);
            node.ImageChanged -= new EventHandler(node_ImageChanged);
            node.GiveFeedback -= new GiveFeedbackEventHandler(node_GiveFeedback);
            node.AfterSelect -= new CogTreeNode.CogNodeSelectEventHandler(node_AfterSelect);
            
            if (node.Links != null)
            {
                node.Links.Clearing -= new EventHandler(Links_Clearing);
                node.Links.Cleared -= new EventHandler(Links_Cleared);
                node.Links.InsertedItem -= new CogCollectionInsertEventHandler(Links_InsertedItem);
                node.Links.RemovingItem -= new CogCollectionRemoveEventHandler(Links_RemovingItem);
                node.Links.ReplacingItem -= new CogCollectionReplaceEventHandler(Links_ReplacingItem);
                node.Links.RemovedItem -= new CogCollectionRemoveEventHandler(Links_RemovedItem);
                node.Links.ReplacedItem -= new CogCollectionReplaceEventHandler(Links_ReplacedItem);
            }

            // Remove the image from the image list and from the node.
            ReleaseNodeImage(node);
            // Unregistering is idempotent, so it does no harm if the node was never registered.
            if (node.HasAnonymousLinkSource)
                UnregisterNodeWithAnonymousSource(node);
        }


        //-----------------------------------------------------------------
        // Tool tip methods. Gets called when tree view nodes have changed state
        //-------------------------------------------------------------------------------

        protected bool ShowNodeToolTips
        {
            // When false, hovering still resets the tooltip state, but no new tooltip is prepared
            // or shown.
            get
            {
                return mShowNodeToolTips;
            }
            set
            {
                mShowNodeToolTips = value;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hit test in client coordinates; moving over empty space hides any tooltip and clears
            // the hovered node.
            CogTreeNode hoverNode = GetNodeAt(e.X, e.Y);

            if (hoverNode != null)
            {
                if (hoverNode == HoveredNode_)
                {
                    // Staying on the same node only updates the position, so an already running
                    // timer still fires for that node.
                    lastKnownX = e.X;
                    lastKnownY = e.Y;
                    return;
                }
                else
                {
                    lastKnownX = e.X;
                    lastKnownY = e.Y;

                    HoveredNode_ = hoverNode;
                    // Any timer or tooltip belonging to the previous node is cleared before the
                    // new one is prepared.
                    hideOrDisable();

                    // Generate new tool tip only if the flag is set. 
                    if (mShowNodeToolTips)
                    {
                        mToolTips.Tag = null;
                        // The tooltip object is carried in Tag so that the tick handler can show
                        // it and hideOrDisable can dispose it.
                        mToolTips.Tag = (Object)HoveredNode_.GetToolTip();

                        // With 250 ms, the tooltip appears only after the cursor has stayed on one
                        // node for that long.
                        toolTipTimer.Interval = 250;
                        toolTipTimer.Tick += new EventHandler(toolTipTimer_Tick);
                        toolTipTimer.Start();
                    }

                }
            }
            else
            {
                hideOrDisable();
                HoveredNode_ = null;
            }

            base.OnMouseMove(e);    
        }

        private void hideOrDisable()
        {
            // The tick handler is detached only when the timer is running, since the tick handler
            // itself detaches it before stopping.
            if (toolTipTimer.Enabled)
            {
                toolTipTimer.Tick -= new EventHandler(toolTipTimer_Tick);
                toolTipTimer.Stop();
            }

            if (mToolTips.Tag != null)
            {
                // Tag objects that are disposable are disposed when the tooltip is withdrawn,
                // because nothing else holds them.
                IDisposable tag = mToolTips.Tag as IDisposable;
                if (tag != null)
                    tag.Dispose();

                mToolTips.Tag = null;
            }

            // Called even when nothing is showing.
            mToolTips.Hide(this);
        }

        
        private void toolTipTimer_Tick(Object sender, EventArgs e)
        {
            // Stop the timer
            toolTipTimer.Tick -= new EventHandler(toolTipTimer_Tick);
            toolTipTimer.Stop();

            // Show the tool tip only if the flag is set. 
            if (mShowNodeToolTips)
            {
                CogTreeViewToolTip toolTip = mToolTips.Tag as CogTreeViewToolTip;
                if (toolTip != null)
                {
                    // The tip is placed 26 pixels below the last cursor position and hides after
                    // 30000 ms.
                    mToolTips.Show(toolTip.Text, this, lastKnownX, lastKnownY + 26, 30000);
                }
            }
        }

        private void mToolTips_Popup(object sender, PopupEventArgs e)
        {
            // The ToolTip is owner-drawn, so sizing and painting are left to the hovered node.
            HoveredNode_.OnToolTipPopup(sender, e);
        }

        private void mToolTips_Draw(object sender, DrawToolTipEventArgs e)
        {
            HoveredNode_.OnToolTipDraw(sender, e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hideOrDisable();
            HoveredNode_ = null;

            base.OnMouseLeave(e);
        }
        /// <summary>
        /// A duplicate registration is ignored, and the cached array is marked stale only when the
        /// list actually changes.
        /// </summary>
        internal void RegisterNodeWithAnonymousSource(CogTreeNode node)
        {
            if (!_nodesWithAnonymousSourceArrayList.Contains(node))
            {
                this._nodesWithAnonymousSourceArrayList.Add(node);
                _isNodesWithAnonymousSourceDirty = true;
            }
        }
        /// <summary>
        /// Unknown nodes are ignored; removal marks the cached array stale.
        /// </summary>
        internal void UnregisterNodeWithAnonymousSource(CogTreeNode node)
        {
            bool contains = _nodesWithAnonymousSourceArrayList.Contains(node);
            if (contains)
            {
                _nodesWithAnonymousSourceArrayList.Remove(node);
                _isNodesWithAnonymousSourceDirty = true;
            }
        }
        /// <summary>
        /// Messages not handled by these handlers fall through to the base window procedure
        /// unchanged.
        /// </summary>
        protected override void TreeViewWndProc(TreeView tv, ref Message m)
        {
            switch(m.Msg)
            {
                case 515:       // WM_LBUTTONDBLCLK
                    OnDoubleClick(EventArgs.Empty);
                    break;
                case 8270:      // reflected WM_NOTIFY
                    OnNotifyMsg(tv, ref m);
                    break;
                case 4402:      // TVM_INSERTITEMW
                    OnInsertItemMsg(tv, ref m);
                    break;
                case 4353:      // TVM_DELETEITEM
                    OnDeleteItemMsg(tv, ref m);
                    break;
                default:
                    base.TreeViewWndProc(tv, ref m);
                    break;
            }
        }


        /////////////////////////////////////////////////////////////////////////////////////////////
        // Private methods
        /////////////////////////////////////////////////////////////////////////////////////////////


        private void OnNotifyMsg(TreeView tv, ref Message m)
        {
            // The notification header is read from LParam to find out which notification arrived.
            NativeMethods.NMHDR nmhdr = (NativeMethods.NMHDR)m.GetLParam(typeof(NativeMethods.NMHDR));
            switch(nmhdr.code)
            {
                case -455:      // TVN_ITEMEXPANDEDW
                    // Expanding moves the rows below, so the link paths are rebuilt.
                    RerouteLinks();
                    break;

                case NativeMethods.NM_CUSTOMDRAW:
                    OnCustomDrawNotify(tv, ref m);
                    break;

                default:
                    base.TreeViewWndProc(tv, ref m);
                    break;
            }
        }
        private void OnInsertItemMsg(TreeView tv, ref Message m)
        {
            // The base processes the insert first, so the native item exists before links are
            // rerouted.
            base.TreeViewWndProc(tv, ref m);
            RerouteLinks();
        }
        private void OnDeleteItemMsg(TreeView tv, ref Message m)
        {
            // The base deletes the item first; links to nodes that vanished are purged before the
            // remaining ones are rerouted.
            base.TreeViewWndProc(tv, ref m);
            PurgeStaleLinks();
            RerouteLinks();
        }
        private void OnCustomDrawNotify(TreeView tv, ref Message m)
        {
            // Copied out of LParam; changes reach the control only through the StructureToPtr call
            // below.
            NativeMethods.NMTVCUSTOMDRAW nmcd = (NativeMethods.NMTVCUSTOMDRAW)m.GetLParam(typeof(NativeMethods.NMTVCUSTOMDRAW));

            switch(nmcd.nmcd.dwDrawStage)
            {
                case NativeMethods.CDDS_PREPAINT:
                    // Returning CDRF_NOTIFYITEMDRAW asks the control to send a CDDS_ITEMPREPAINT
                    // for each item, which is where the colors are set.
                    m.Result = new IntPtr(NativeMethods.CDRF_NOTIFYITEMDRAW);
                    break;

                case NativeMethods.CDDS_ITEMPREPAINT:
                    {
                        // The native item handle is mapped back to its managed node, then to the
                        // CogTreeNode that the node proxies.
                        CogTreeNodeBase.CogInternalTreeNode node = (CogTreeNodeBase.CogInternalTreeNode)TreeNode.FromHandle(tv, new IntPtr(nmcd.nmcd.dwItemSpec));
                        CogTreeNode proxy = null;
                        if(node != null)
                        {
                            proxy = node.NodeProxy;
                        }
                        // Items without a proxy are drawn by the base procedure.
                        if(proxy == null)
                        {
                            base.TreeViewWndProc(tv, ref m);
                            break;
                        }
                        // Selected nodes always use their selected colors; unselected nodes use
                        // their own colors, or the view's when a color is Color.Empty.
                        if(proxy.Selected)
                        {
                            nmcd.clrText = ColorTranslator.ToWin32(proxy.ForeColorSelected);
                            nmcd.clrTextBk = ColorTranslator.ToWin32(proxy.BackColorSelected);
                        }
                        else
                        {
                            if(proxy.ForeColor == Color.Empty)
                            {
                                nmcd.clrText = ColorTranslator.ToWin32(tv.ForeColor);
                            }
                            else
                            {
                                nmcd.clrText = ColorTranslator.ToWin32(proxy.ForeColor);
                            }
                            if(proxy.BackColor == Color.Empty)
                            {
                                nmcd.clrTextBk = ColorTranslator.ToWin32(tv.BackColor);
                            }
                            else
                            {
                                nmcd.clrTextBk = ColorTranslator.ToWin32(proxy.BackColor);
                            }
                        }
                        // Writes the changed colors back into the native structure so that the
                        // control draws the item with them.
                        Marshal.StructureToPtr(nmcd, m.LParam, true);
                        break;
                    }

                default:
                    base.TreeViewWndProc(tv, ref m);
                    break;
            }
        }
        private void node_Changed(object sender, CogChangedEventArgs e)
        {
            // A node not attached to a real view has nothing to repaint.
            if (((CogTreeNodeBase)sender).RealView == null)
                return;

            if(InvokeRequired)
            {
                // Change events may arrive on other threads; they are re-posted to the UI thread
                // asynchronously and handled there.
                BeginInvoke(new CogChangedEventHandler(node_Changed), new Object[] { sender, e});
                return;
            }

            if(!((CogTreeNodeBase)sender).IsVisible)
            {
                return;
            }
            // Changes carrying this state flag do not cause a repaint.
            if((e.StateFlags & 1024L) > 0)
            {
                return;
            }
            // The area repainted has the node's size but starts one pixel past its right edge; for
            // Bounds (10,20,50,16) it is (61,20,50,16).
            Rectangle ptrInvalidateRect = new Rectangle(
                    new Point(((CogTreeNodeBase)sender).Bounds.Right + 1, ((CogTreeNodeBase)sender).Bounds.Location.Y),
                    ((CogTreeNodeBase)sender).Bounds.Size);

            ((CogTreeNodeBase)sender).RealView.Invalidate(ptrInvalidateRect);
        }
        private void node_ImageChanging(System.Object sender, System.EventArgs e)
        {
            // Each ImageChanging is followed by ImageChanged; releasing first frees the old entry,
            // so the later AddRefNodeImage does not hit a duplicate key.
            CogTreeNode node = (CogTreeNode)sender;
            ReleaseNodeImage(node);
        }
        private void node_ImageChanged(object sender, EventArgs e)
        {
            CogTreeNode node = (CogTreeNode)sender;
            AddRefNodeImage(node);
        }
        private void node_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if(this.InvokeRequired)
            {
                // Invoke is synchronous, so the view's GiveFeedback handlers finish before the
                // node's event returns, and any change they make to e reaches the node.
                Invoke(new GiveFeedbackEventHandler(node_GiveFeedback), new object[] {sender, e});
                return;
            }

            this.OnGiveFeedback(e);
        }
        private void node_AfterSelect(object sender, CogTreeNode.CogNodeSelectEventArgs e)
        {
            CogTreeNode newActiveNode = e.Node;
            // Shift with an anchor among the clicked node's siblings selects the range between
            // them; selections outside that sibling group are cleared.
            if(e.ShiftDown && ActiveNode_ != null && e.Node.SiblingNodes.Contains(ActiveNode_))
            {
                DeselectAllNodesExcept(e.Node.SiblingNodes);
                if(!ActiveNode_.Selected)
                {
                    // An anchor that lost its selection no longer bounds the range, so only the
                    // clicked node gets selected.
                    ActiveNode_ = null;
                }
                // Walking the siblings in order, the flag turns on at the first endpoint and off
                // at the second; with siblings A to E, anchor B and a click on D, B through D end
                // up selected and B stays the anchor.
                bool turnOnSelection = false;
                foreach(CogTreeNode node in e.Node.SiblingNodes)
                {
                    if(node == e.Node || node == ActiveNode_)
                    {
                        node.Selected = true;
                        turnOnSelection = !turnOnSelection;
                        if(turnOnSelection)
                        {
                            newActiveNode = node;
                        }
                        // Without an anchor, or when the anchor is the clicked node itself, the
                        // range is just that node, so the flag is turned off again at once.
                        if(ActiveNode_ == null || e.Node == ActiveNode_)
                        {
                            turnOnSelection = false;
                        }
                    }
                    else
                    {
                        node.Selected = turnOnSelection;
                    }
                }
            }
            else if(!e.CtrlDown)
            {
                // Plain click: only the clicked node stays selected. Ctrl click leaves the other
                // selections alone and just moves the anchor.
                DeselectAllNodes();
                e.Node.Selected = true;
            }
            ActiveNode_ = newActiveNode;
        }
        private void Link_Changed(object sender, CogChangedEventArgs e)
        {
            // Only changes carrying this state bit redraw the links.
            if((e.StateFlags & 1L) != 0)
            {
                RedrawLinks();
            }
        }
        private void Links_Clearing(object sender, EventArgs e)
        {
            // Runs before the collection empties, while the links can still be read; their targets
            // are saved for Links_Cleared.
            CogTreeLinks links = (CogTreeLinks)sender;
            foreach(CogTreeLink link in links)
            {
                _OrphanedNodes.Add(link.ToNode);
                link.Changed -= new CogChangedEventHandler(Link_Changed);
            }
        }
        private void Links_Cleared(object sender, EventArgs e)
        {
            foreach(Object obj in _OrphanedNodes)
            {
                CogTreeNode node = (CogTreeNode)obj;
                // Each former target loses its source once the clear has finished.
                node.SourceNode = null;
            }
            _OrphanedNodes.Clear();
            RerouteLinks();
        }
        private void Links_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            ((CogTreeLink)e.Value).ToNode.SourceNode = ((CogTreeLink)e.Value).FromNode;
            ((CogTreeLink)e.Value).Changed += new CogChangedEventHandler(Link_Changed);
            RerouteLinks();
        }
        private void Links_RemovingItem(object sender, CogCollectionRemoveEventArgs e)
        {
            ((CogTreeLink)e.Value).Changed -= new CogChangedEventHandler(Link_Changed);
        }
        private void Links_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            ((CogTreeLink)e.Value).ToNode.SourceNode = null;
            RerouteLinks();
        }
        private void Links_ReplacingItem(object sender, CogCollectionReplaceEventArgs e)
        {
            ((CogTreeLink)e.OldValue).Changed -= new CogChangedEventHandler(Link_Changed);
        }
        private void Links_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            // The old target is cleared only if the new link points elsewhere, so a replacement
            // that keeps the same target never passes through a null source.
            if(((CogTreeLink)e.OldValue).ToNode != ((CogTreeLink)e.NewValue).ToNode)
            { 
                ((CogTreeLink)e.OldValue).ToNode.SourceNode = null;
            }
            ((CogTreeLink)e.NewValue).ToNode.SourceNode = ((CogTreeLink)e.NewValue).FromNode;
            ((CogTreeLink)e.NewValue).Changed += new CogChangedEventHandler(Link_Changed);
            RerouteLinks();
        }
        /// <summary>
        /// Lets one recursive walk dispatch any key event; each proxy casts the untyped argument
        /// back to its event type.
        /// </summary>
        private delegate void OnNodeMethod(CogTreeNode node, Object e);
        private void OnKeyDownProxy(CogTreeNode node, Object e)
        {
            node.OnKeyDown((KeyEventArgs)e);
        }
        private void OnKeyPressProxy(CogTreeNode node, Object e)
        {
            node.OnKeyPress((KeyPressEventArgs)e);
        }
        private void OnKeyUpProxy(CogTreeNode node, Object e)
        {
            node.OnKeyUp((KeyEventArgs)e);
        }
        private CogTreeNode GetNodeNearest(bool useX, int x, bool useY, int y)
        {
            // An empty tree has no nearest node.
            if(Nodes.Count == 0)
            {
                return null;
            }
            // A node right at the point wins at once, with no scan needed.
            CogTreeNode node = GetNodeAt(x, y);
            if(node != null)
            {
                return node;
            }
            // Steps back to the first visible row, then forward past any rows that are not
            // visible.
            node = Nodes[0];
            while(node.PrevVisibleNode != null)
            {
                node = node.PrevVisibleNode;
            }
            while(!node.IsVisible && node.NextVisibleNode != null)
            {
                node = node.NextVisibleNode;
            }
            // Starting dist one below prevDist lets the loop run at least once.
            int prevDist = int.MaxValue;
            int dist = prevDist - 1;
            // The scan moves forward while distances keep shrinking, and stops when a node's
            // distance exceeds the previous one or when no later visible node exists.
            while(dist < prevDist && node.NextVisibleNode != null)
            {
                prevDist = dist;
                // An axis the caller ignores is replaced by the node's own coordinate on that
                // axis.
                if(!useX)
                {
                    x = node.Bounds.Left;
                }
                if(!useY)
                {
                    y = node.Bounds.Top;
                }
                dist = node.GetDistanceTo(x, y);
                if(dist <= prevDist)
                {
                    node = node.NextVisibleNode;
                }
            }
            return node;
        }
        private int IndexOfNodeImage(Image nodeImage)
        {
            // Hashtable's Keys and Values enumerate in matching order, so the two enumerators stay
            // paired.
            IEnumerator nodeEnumerator = NodeImages_.Keys.GetEnumerator();
            IEnumerator imageEnumerator = NodeImages_.Values.GetEnumerator();
            while(nodeEnumerator.MoveNext() && imageEnumerator.MoveNext())
            {
                Image img = (Image)imageEnumerator.Current;
                // Compares references, so only the same Image object counts as shared, not an
                // equal-looking copy.
                if(img == nodeImage)
                {
                    return ((CogTreeNode)nodeEnumerator.Current).ImageIndex;
                }
            }
            return -1;

        }
        /// <summary>
        /// Nodes holding the same Image object share one ImageList slot; a new image is appended to
        /// the end.
        /// </summary>
        private void AddRefNodeImage(CogTreeNode node)
        {
            Image img = node.Image;
            if(img != null)
            {
                int index = IndexOfNodeImage(img);
                if(index == -1)
                {
                    NodeImages.Images.Add(img);
                    index = NodeImages.Images.Count - 1;
                }
                // Selected and unselected states use the same image.
                node.ImageIndex = index;
                node.SelectedImageIndex = index;
            }
            // Nodes without an image are recorded as well, with null, so every tracked node has
            // exactly one entry and a second call for the same node throws.
            NodeImages_.Add(node, img);
        }
        private void ReleaseNodeImage(CogTreeNode node)
        {
            // The node's recorded Image is read before its entry goes, so the remaining entries
            // can tell whether anyone else still uses it.
            Image nodeImage = (Image)NodeImages_[node];
            NodeImages_.Remove(node);
            // The slot is freed only when no other node still uses the image and the control is
            // not disposed.
            if((nodeImage != null) && !this.IsDisposed && (!NodeImages_.ContainsValue(nodeImage)))
            {
                IEnumerator enumerator = NodeImages_.Keys.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    CogTreeNode testNode = (CogTreeNode)enumerator.Current;
                    // Nodes above the freed slot move down one; with slots 1, 2 and 3 and slot 2
                    // freed, nodes at 3 move to 2 before RemoveAt(2).
                    if(testNode.ImageIndex > node.ImageIndex)
                    {
                        testNode.ImageIndex = testNode.ImageIndex - 1;
                        testNode.SelectedImageIndex = testNode.SelectedImageIndex - 1;
                    }
                }
                NodeImages.Images.RemoveAt(node.ImageIndex);
            }
        }
        /// <remarks>The algorithm for doing this is very tricky due to the way 
        /// collection changes cause this tree to refresh and erase selections.
        /// </remarks>
        private void RecursiveOnSelectedNodeMethod(CogTreeNodeCollection nodes, OnNodeMethod onNodeMethod, Object e)
        {
            // Starts from the count before any handler runs; it is refreshed before each call so
            // the Delete skip measures only that call.
            int count = nodes.Count;
            // Work backwards in our iteration of the tree.  This is because
            // methods that are often run here will change the tree ("Delete").
            // When the tree changes, nodes earlier in the tree will sometimes
            // have their selection erased and the state of "AfterSelect" will
            // change, making what was an Ctrl+Select an Select.  This method 
            // is sure to preserve the end selection when done.
            for(int i = count - 1; i >= 0; i--)
            {
                CogTreeNode node = nodes[i];
                if(node != null)
                {
                    // A selected node is handled and its children are not visited; an unselected
                    // node's children are searched instead.
                    if(node.Selected)
                    {
                        count = nodes.Count;
                        onNodeMethod(node, e);
                        KeyEventArgs uiEventArgs = e as KeyEventArgs;
                        if ((uiEventArgs != null) && (uiEventArgs.KeyCode == Keys.Delete))
                        {
                            // When deleting, many of the selected nodes can be deleted 
                            // simultaneously.  We don't need to call a delete for every 
                            // node, since it is double processing that structure.  This 
                            // routine won't stop it from running on all of the selected
                            // nodes, but it helps speed it up.
                            int removedCount = count - nodes.Count;
                            // count is taken just before the handler, so removedCount covers only
                            // this call. The node itself needs no skip, because the loop's own
                            // decrement already moves past it. With i at 4 and three nodes gone,
                            // i becomes 2 and the loop continues at 1.
                            if (1 < removedCount)
                                i -= removedCount - 1;
                        }
                    }
                    else
                    {
                        RecursiveOnSelectedNodeMethod(node.Nodes, onNodeMethod, e);
                    }

                }
            }
        }
        private void AddTemporaryDragDropLink()
        {
            // Temporary links apply only to drags started from a node that has a link collection.
            if(DragNode_ == null || DragNode_.Links == null)
            {
                return;
            }
            if(DropNode_ != null)
            {
                try
                {
                    // Value is saved so RemoveTemporaryDragDropLink can restore it; a getter that
                    // throws saves null.
                    _DropNodeValue = DropNode_.Value;
                }
                catch
                {
                    _DropNodeValue = null;
                }
                // The link is applied only if the drop node accepts the dragged node and does not
                // already have it as its source.
                if(DropNode_.IsCompatible(DragNode_) && DragNode_ != DropNode_.SourceNode)
                {
                    // SyncOnInitialize is turned off while setting SourceNode
                    // so that the data bindings of the subject tool are not
                    // modified.
                    CogDataBindingsCollection binds = null;
                    if (DropNode_ is CogDataBindingNode)
                    {
                        ICogTool subTool = ((CogDataBindingNode)DropNode_).Subject as ICogTool;
                        if (subTool != null)
                            binds = subTool.DataBindings;
                    }
                    // Defaults to true so that the finally block has a value even if reading
                    // SyncOnInitialize throws.
                    bool origSyncOnInit = true;
                    try
                    {
                        if (binds != null)
                        {
                            origSyncOnInit = binds.SyncOnInitialize;
                            binds.SyncOnInitialize = false;
                        }
                        // The old source is saved before the dragged node is set as source, so
                        // that it can be put back on leave or drop.
                        DropNodeSourceNode_ = DropNode_.SourceNode;
                        DropNode_.SourceNode = DragNode_;
                    }
                    finally
                    {
                        // The setting is restored in finally, so it comes back even when setting
                        // SourceNode throws.
                        if (binds != null)
                            binds.SyncOnInitialize = origSyncOnInit;
                    }
                }
                else
                {
                    // With no link applied, the saved source equals the current one, so
                    // RemoveTemporaryDragDropLink sees no change to undo.
                    DropNodeSourceNode_ = DropNode_.SourceNode;
                }
            }
            else
            {
                // No node is under the drag cursor, so there is no source to save.
                DropNodeSourceNode_ = null;
            }
        }

        /// <summary>
        /// Sets up the 16x16, 8-bit image list and the owner-drawn tooltip whose Popup and Draw
        /// events go to the hovered node.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.NodeImages = new System.Windows.Forms.ImageList(this.components);
            this.mToolTips = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // NodeImages
            //
            this.NodeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.NodeImages.ImageSize = new System.Drawing.Size(16, 16);
            this.NodeImages.TransparentColor = System.Drawing.Color.Transparent;
            //
            // mToolTips
            //
            this.mToolTips.OwnerDraw = true;
            this.mToolTips.Popup += new System.Windows.Forms.PopupEventHandler(this.mToolTips_Popup);
            this.mToolTips.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.mToolTips_Draw);
            //
            // CogTreeView
            //
            this.Name = "CogTreeView";
            this.Size = new System.Drawing.Size(840, 640);
            this.ResumeLayout(false);

        }

        private void RemoveTemporaryDragDropLink()
        {
            if(DragNode_ == null || DragNode_.Links == null)
            {
                return;
            }
            // Something is undone only if the drop node's source differs from the saved one, which
            // means the temporary link is still in place.
            if(DropNode_ != null && DropNode_.SourceNode != DropNodeSourceNode_)
            {
                try
                {
                    // The saved Value is put back first; if setting it fails, the value is left as
                    // it is.
                    DropNode_.Value = _DropNodeValue;
                }
                catch
                {
                    //don't want to force a restore of the node value.
                    //if the node value cannot be set or cannot be cleared.
                }
                // The current and saved sources are swapped: the node gets its old source back,
                // and DropNodeSourceNode_ briefly holds the node that was removed.
                CogTreeNode tempNode = DropNodeSourceNode_;
                DropNodeSourceNode_ = DropNode_.SourceNode;
                DropNode_.SourceNode = tempNode;
                // The source removed must be the dragged node; anything else means the source was
                // changed during the drag in some other way.
                if(DropNodeSourceNode_ != DragNode_)
                {
                    throw new ApplicationException();
                }
            }
            // Afterwards the saved source matches the drop node's current source, so a second call
            // does nothing.
            if(DropNode_ == null)
            {
                DropNodeSourceNode_ = null;
            }
            else
            {
                DropNodeSourceNode_ = DropNode_.SourceNode;
            }
        }
    }
}
