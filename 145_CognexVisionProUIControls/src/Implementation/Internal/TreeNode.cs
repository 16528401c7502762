/*
 * Models a node for the custom tree view, adding selection state, selection colors, a state image
 * index, an image, tooltip sizing and drawing, and a link relationship in which a node records a
 * source node while the source lists it in its Links collection. The owning tree drives it by
 * calling the protected internal On methods, which adjust node state where needed and then raise
 * the matching node events. Expand and collapse notifications reach each direct child through its
 * parent events before this node's own event fires. Property changes are reported by passing one
 * of the Sf bit flags to OnChanged. Exposed-node navigation and the cached visible bounds both
 * treat a hidden node as standing in for its topmost collapsed ancestor.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// Node type whose link behaviour is fixed at construction: it can act as a link source only if
    /// Links was created, and can accept link drops only if it was built as a destination
    /// candidate.
    /// </summary>
    public class TreeNode : TreeNodeBase
    {
        /// <summary>
        /// Non-null only when the node was constructed as a link source candidate; it holds the
        /// nodes whose SourceNode is this node, and its null check gates link sourcing in
        /// InitializedForUseAsLinkSource, IsCompatible and OnItemDrag.
        /// </summary>
        public readonly TreeLinks Links;
        #region Dirty Flags
        private const long Sf0                           = (1L << 2);
        /// <summary>
        /// Each flag is a single bit of a long passed to OnChanged to name the property that
        /// changed; the bits used here start at bit 2.
        /// </summary>
        public const long SfTag                          = (1L << 2);
        public const long SfSelected                     = (1L << 3);
        public const long SfForeColorSelected            = (1L << 4);
        public const long SfBackColorSelected            = (1L << 5);
        public const long SfStateImageIndex              = (1L << 6);
        public const long SfImage                        = (1L << 7);
        public const long SfSourceNode                   = (1L << 8);
        public const long SfHasAnonymousLinkSource       = (1L << 9);
        public const long SfInitializedForUseAsLinkSource= (1L << 10);
        /// <summary>
        /// Protected and one bit above the last flag used here, so a derived class can define
        /// further flags starting from this value.
        /// </summary>
        protected const long SfNextSf                    = (1L << 11);
        #endregion
        #region Fields
        /// <summary>
        /// Pixels of space added on each side of the tooltip text and image, both when sizing in
        /// OnToolTipPopup and when drawing in OnToolTipDraw, so the two must use the same value.
        /// </summary>
        protected const int ToolTipPadding = 4;
        internal int VerticalX;
        internal int VerticalY1;
        internal int VerticalY2;
        internal int ExtentX;
        private bool _selected;
        /// <summary>
        /// Cached by UpdateVisibleBounds and read through VisibleBounds, NodeLinkX and NodeLinkY;
        /// it keeps its last value until UpdateVisibleBounds runs again.
        /// </summary>
        private System.Drawing.Rectangle _visibleBounds;
        /// <summary>
        /// Read only by IsCompatible, where it must be true for this node to accept a Link drop.
        /// </summary>
        private readonly bool _isLinkDestinationCandidate;
        private readonly TreeView _treeView;
        private TreeNode _sourceNode;
        private bool _hasAnonymousLinkSource;
        private System.Drawing.Image _image;
        #endregion
        #region Constructor
        /// <summary>
        /// Uses no anchor and, through the next constructor, the default text and image indexes.
        /// </summary>
        public TreeNode(TreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate)
            : this(treeView, isLinkSourceCandidate, isLinkDestinationCandidate, TreeView.NodeAnchorConstants.None)
        {
        }

        /// <summary>
        /// Supplies the default text "Untitled" with image index 0 and selected image index 0.
        /// </summary>
        public TreeNode(TreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate, TreeView.NodeAnchorConstants anchor)
            : this (treeView, isLinkSourceCandidate, isLinkDestinationCandidate, anchor, "Untitled", 0, 0)
        {
        }
        
        internal int NodeListIndex = -1;
        /// <summary>
        /// Selected colors start as the system highlight colors; their setters raise a change flag
        /// only when the new color differs.
        /// </summary>
        private Color _foreColorSelected = SystemColors.HighlightText;
        private Color _backColorSelected = SystemColors.Highlight;
        /// <summary>
        /// Starts at -1 and, like the other simple properties, raises SfStateImageIndex only when
        /// set to a different value.
        /// </summary>
        private int _stateImageIndex = -1;

        /// <summary>
        /// Because the null check runs in the body, the base constructor has already received the
        /// treeView argument before an ArgumentNullException can be thrown.
        /// </summary>
        public TreeNode(TreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate, TreeView.NodeAnchorConstants anchor,
                        string text, int imageIndex, int selectedImageIndex)
            : base (treeView, text, imageIndex, selectedImageIndex)
        {
            if (treeView == null) throw new ArgumentNullException("treeView", "TreeView cannot be null");
            this._treeView = treeView;
            // Links is readonly, so whether this node can ever be a link source is settled here
            // and cannot change later.
            if (isLinkSourceCandidate) Links = new TreeLinks (this);
            else Links = null;
            this._isLinkDestinationCandidate = isLinkDestinationCandidate;
            // Anchor is a get-only auto-property, so this constructor is the only place it can be
            // assigned.
            this.Anchor = anchor;
        }
        #endregion
        #region Events
        /// <summary>
        /// The Parent variants are raised on each direct child when this node expands or collapses,
        /// before this node's own event, and share the same event args object.
        /// </summary>
        public event TreeViewBase.TreeViewEventHandler AfterExpand;
        public event TreeViewBase.TreeViewEventHandler AfterParentExpand;
        public event TreeViewBase.TreeViewCancelEventHandler BeforeExpand;
        public event TreeViewBase.TreeViewCancelEventHandler BeforeParentExpand;
        public event TreeViewBase.TreeViewEventHandler AfterCollapse;
        public event TreeViewBase.TreeViewEventHandler AfterParentCollapse;
        public event TreeViewBase.TreeViewCancelEventHandler BeforeCollapse;
        public event TreeViewBase.TreeViewCancelEventHandler BeforeParentCollapse;

        public event TreeViewBase.NodeLabelEditEventHandler AfterLabelEdit;

        /// <summary>
        /// Raised from OnMouseDown before Selected changes; setting Cancel leaves Selected as it
        /// was and suppresses AfterSelect.
        /// </summary>
        public event NodeSelectCancelEventHandler BeforeSelect;
        public event NodeSelectEventHandler AfterSelect;

        public delegate void NodeSelectEventHandler(object sender, NodeSelectEventArgs e);
        public delegate void NodeSelectCancelEventHandler(object sender, NodeSelectCancelEventArgs e);
        /// <summary>
        /// Carries the Shift and Ctrl state read when the mouse went down; Ctrl makes OnMouseDown
        /// toggle selection instead of setting it.
        /// </summary>
        public class NodeSelectEventArgs : System.EventArgs
        {
            public readonly TreeNode Node;
            public readonly bool ShiftDown;
            public readonly bool CtrlDown;

            public NodeSelectEventArgs(TreeNode node, bool shiftDown, bool ctrlDown)
            {
                this.Node = node;
                this.ShiftDown = shiftDown;
                this.CtrlDown = ctrlDown;
            }
        }

        /// <summary>
        /// Adds a writable Cancel field that BeforeSelect handlers set to stop the selection
        /// change.
        /// </summary>
        public class NodeSelectCancelEventArgs : TreeNode.NodeSelectEventArgs
        {
            public bool Cancel;

            public NodeSelectCancelEventArgs(TreeNode node, bool shiftDown, bool ctrlDown)
                : base(node, shiftDown, ctrlDown)
            {}
        }

        public event EventHandler Click;
        public event EventHandler DoubleClick;

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyUp;
    
        /// <summary>
        /// DragEnter and DragOver handlers run after this node may already have added the Link
        /// effect, so they see and can override that choice.
        /// </summary>
        public event DragEventHandler DragEnter;
        public event EventHandler DragLeave;
        public event DragEventHandler DragOver;
        public event DragEventHandler DragDrop;
        public event ItemDragEventHandler ItemDrag;
        public event GiveFeedbackEventHandler GiveFeedback;

        /// <summary>
        /// Both are raised on every Image assignment, ImageChanging before the field is replaced
        /// and ImageChanged after, even when the same image is assigned again.
        /// </summary>
        public event EventHandler ImageChanging;
        public event EventHandler ImageChanged;

        /// <summary>
        /// Raised from OnMouseUp just before the menu is shown and from the menu's Closed handler
        /// after it closes.
        /// </summary>
        public event ShowContextMenuEventHandler ShowContextMenu;
        public event HideContextMenuEventHandler HideContextMenu;

        public delegate void ShowContextMenuEventHandler(object sender, ShowContextMenuEventArgs e);
        public delegate void HideContextMenuEventHandler(object sender, HideContextMenuEventArgs e);
        /// <summary>
        /// Carries the menu strip being shown or hidden so handlers can modify or inspect it.
        /// </summary>
        public class ContextMenuEventArgs : System.EventArgs
        {
            public readonly ContextMenuStrip ContextMenu;

            public ContextMenuEventArgs(ContextMenuStrip cm)
            {
                this.ContextMenu = cm;
            }
        }

        public class ShowContextMenuEventArgs : ContextMenuEventArgs
        {
            public ShowContextMenuEventArgs(ContextMenuStrip cm)
                : base(cm)
            {}
        }

        public class HideContextMenuEventArgs : ContextMenuEventArgs
        {
            public HideContextMenuEventArgs(ContextMenuStrip cm)
                : base(cm)
            {}
        }
        #endregion
        #region Properties
        /// <summary>
        /// Plain storage; setting it raises no change flag or event.
        /// </summary>
        public virtual object Value { get; set; }

        /// <summary>
        /// Keeps both sides of the link relationship in step: the field and change flag are updated
        /// first, then this node is removed from the old source's Links and added to the new
        /// source's Links.
        /// </summary>
        public TreeNode SourceNode      
        {
            get { return _sourceNode; }
            set
            {
            	TreeNode OldSourceNode = _sourceNode;
                TreeNode NewSourceNode = value;
                // Reassigning the same source does nothing, so no change flag is raised and Links
                // is not touched.
                if (NewSourceNode != OldSourceNode)
                {
                    _sourceNode = NewSourceNode;
                    OnChanged(SfSourceNode);
                    if (OldSourceNode != null && OldSourceNode.Links != null)
                    {
                       // Only the entry for this node is removed; a source without Links (not a
                       // link source candidate) is skipped.
                       int index = OldSourceNode.Links.IndexOf (this);
                       if (index != -1) OldSourceNode.Links.Remove (OldSourceNode.Links [index]);
                    }
                    if (NewSourceNode != null && NewSourceNode.Links != null)
                    {
                         // The Contains check keeps this node from appearing twice in the source's
                         // Links; if the new source has no Links, the field is still set but the
                         // source does not list this node.
                         if (!NewSourceNode.Links.Contains(this)) NewSourceNode.Links.Add (this);
                    }
                }
            }
        }

        /// <summary>
        /// True exactly when the node was constructed as a link source candidate, since Links is
        /// readonly and set only in the constructor.
        /// </summary>
        public virtual bool InitializedForUseAsLinkSource       
        { 
            get {return this.Links != null;} 
        }

        [DefaultValue(TreeView.NodeAnchorConstants.None)]
        public TreeView.NodeAnchorConstants Anchor { get; }

        /// <summary>
        /// No equality check is made, so each assignment raises ImageChanging, OnChanged with
        /// SfImage and ImageChanged in that order.
        /// </summary>
        public virtual System.Drawing.Image Image
        {
            get {return _image;}
            set 
            {
                OnImageChanging (new System.EventArgs());
                _image = value;
                OnChanged (SfImage);
                OnImageChanged (new System.EventArgs());
            }
        }

        /// <summary>
        /// A top-level node uses the tree's root collection; the result is null only when the node
        /// has neither a parent nor a tree.
        /// </summary>
        public TreeNodeCollection SiblingNodes
        {
            get
            {
                if ((Parent == null)) return this.TreeView == null ? null : this.TreeView.Nodes;
                else return Parent.Nodes;
            }
        }

        /// <summary>
        /// Changing this raises only the SfSelected flag; the BeforeSelect and AfterSelect events
        /// come from OnMouseDown, not from this setter, and other nodes are not deselected here.
        /// </summary>
        public bool Selected
        {
        	get {return _selected;}
        	set 
        	{
                if (value != _selected) 
                {
                	_selected = value;
                    OnChanged (SfSelected);
                }
        	}
        }

        public int StateImageIndex
        {
        	get {return _stateImageIndex;}
        	set
        	{
        	    if (value != _stateImageIndex)
                {
                    _stateImageIndex = value;
                    OnChanged (SfStateImageIndex);
                }
            }
        }

        public Color ForeColorSelected
        {
        	get {return _foreColorSelected;}
        	set 
        	{
                if (value != _foreColorSelected)
                {
                    _foreColorSelected = value;
                    OnChanged (SfForeColorSelected);
                }
        	}
        }

        public Color BackColorSelected
        {
        	get {return _backColorSelected;}
        	set 
        	{
                if (value != _backColorSelected)
                { 
        	        _backColorSelected = value;
        	        OnChanged (SfBackColorSelected);
                }
            }
        }

        /// <summary>
        /// The node before this one in the pre-order list of exposed nodes, or null at the start of
        /// the list.
        /// </summary>
        public TreeNode PrevExposedNode
        {
            get {return AdjacentExposedNode(true);}
        }

        /// <summary>
        /// The node after this one in the pre-order list of exposed nodes, or null at the end of
        /// the list.
        /// </summary>
        public TreeNode NextExposedNode
        {
            get {return AdjacentExposedNode(false);}
        }
        #endregion
        #region Method
        /// <summary>
        /// Returns the straight-line distance from the point to the nearest edge of Bounds, or zero
        /// when the point lies inside; e.g. bounds Left 10, Right 50, Top 0, Bottom 20 and point
        /// (60, 24) give dx 10, dy 4, sqrt(116) about 10.77, returned as 11.
        /// </summary>
        public int GetDistanceTo(int x, int y)
        {
            System.Drawing.Rectangle rectangleNodeBounds = this.Bounds;
            int xDistance = 0;
            if (x < rectangleNodeBounds.Left)
            {
                xDistance = rectangleNodeBounds.Left - x;
            }
            else if (x > rectangleNodeBounds.Right)
            {
                xDistance = x - rectangleNodeBounds.Right;
            }

            int yDistance = 0;
            if (y < rectangleNodeBounds.Top)
            {
                yDistance = rectangleNodeBounds.Top - y;
            }
            else if (y > rectangleNodeBounds.Bottom)
            {
                yDistance = y - rectangleNodeBounds.Bottom;
            }

            // Math.Round with no mode rounds midpoints to the nearest even integer, so a distance
            // of exactly 2.5 returns 2.
            int Dist = (int)System.Math.Round(System.Math.Sqrt((double)((xDistance * xDistance) + (yDistance * yDistance))));
            return Dist;
        }
        /// <summary>
        /// Hands the drag to the tree, which runs it; a node not attached to a tree throws
        /// InvalidOperationException instead.
        /// </summary>
        public DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects)
        {
            if (TreeView != null)
            {
                return TreeView.DoDragDropNode(data, allowedEffects);
            }
            else
            {
                throw new InvalidOperationException("Cannot call DoDragDrop unless node is part of a TreeView.");
            }
        }
        #endregion
        #region Protected Variable
        /// <summary>
        /// Rebuilt on every call: starting from the roots of the constructor's tree, it lists each
        /// node in pre-order and descends only into expanded nodes, so a node appears only when all
        /// its ancestors are expanded.
        /// </summary>
        private TreeNode[] ExposedNodes
        {
            get
            {
                TreeView tv = this._treeView;
                if (tv == null) return null;
                ArrayList exposedNodes = new ArrayList ();
                AddExposedNodes (tv.Nodes, ref exposedNodes);
                return (TreeNode[]) exposedNodes.ToArray (typeof (TreeNode));
            }
        }
        /// <summary>
        /// Builds a new list on each call, in sibling order, including this node when it is
        /// selected; it is empty when there is no sibling collection.
        /// </summary>
        protected ArrayList SelectedSiblingNodes
        {
            get
            {
                TreeNodeCollection siblingNodes = SiblingNodes;
                System.Collections.ArrayList SelectedItems = new ArrayList();
                if (siblingNodes != null)
                {
                    foreach (TreeNode node in siblingNodes)
                    {
                        if (node.Selected)
                        {
                            SelectedItems.Add (node);
                        }
                    }
                }
                return SelectedItems;
            }
        }
        #endregion
        #region Protected Method
        /// <summary>
        /// True only when every bit of effectFlag is present; e.g. Copy|Link tested for Link gives
        /// true, and Copy tested for Link gives false.
        /// </summary>
        protected static bool IsEffectSet(DragDropEffects effectsSet, DragDropEffects effectFlag)
        {
            return ((effectsSet & effectFlag) == effectFlag);
        }

        protected internal virtual void OnLoading()
        {
        }

        /// <summary>
        /// When called off the tree's UI thread it re-invokes itself through Invoke, which blocks
        /// the caller until StartTracking has run on the UI thread.
        /// </summary>
        protected internal virtual void OnLoaded()
        {
            if (_treeView.InvokeRequired) _treeView.Invoke(new MethodInvoker(OnLoaded));
            else
            {
                _treeView.StartTracking(this);
            }
        }

        protected internal virtual void OnUnloading()
        {
        }

        /// <summary>
        /// Marshals to the UI thread the same way, stops tracking, then clears Links so the
        /// unloaded node no longer lists any linked nodes.
        /// </summary>
        protected internal virtual void OnUnloaded()
        {
            if (_treeView.InvokeRequired) _treeView.Invoke(new MethodInvoker(OnUnloaded));
            else
            {
                _treeView.StopTracking(this);

                if (this.Links != null) this.Links.Clear();
            }
        }

        /// <summary>
        /// Each direct child hears BeforeParentExpand before this node raises BeforeExpand; the
        /// loop does not check Cancel, so every child is notified even if one handler cancels.
        /// </summary>
        protected internal virtual void OnBeforeExpand(TreeViewBase.TreeViewCancelEventArgs e)
        {
            foreach (TreeNode node in Nodes) node.OnBeforeParentExpand (e);
            if (BeforeExpand != null) BeforeExpand(this, e);
        }

        protected internal virtual void OnBeforeParentExpand(TreeViewBase.TreeViewCancelEventArgs e)
        {
            if (BeforeParentExpand != null) BeforeParentExpand (this, e);
        }

        /// <summary>
        /// Children receive AfterParentExpand first, then this node raises AfterExpand;
        /// grandchildren are not notified.
        /// </summary>
        protected internal virtual void OnAfterExpand(TreeViewBase.TreeViewEventArgs e)
        {
            foreach (TreeNode node in Nodes) node.OnAfterParentExpand (e);
            if (AfterExpand != null) AfterExpand(this, e);
        }

        protected internal virtual void OnAfterParentExpand(TreeViewBase.TreeViewEventArgs e)
        {
            if (AfterParentExpand != null) AfterParentExpand (this, e);
        }

        /// <summary>
        /// Same order as expanding: each direct child gets BeforeParentCollapse before
        /// BeforeCollapse, all sharing the args, and the loop does not stop on Cancel.
        /// </summary>
        protected internal virtual void OnBeforeCollapse(TreeViewBase.TreeViewCancelEventArgs e)
        {
            foreach (TreeNode node in Nodes) node.OnBeforeParentCollapse (e);
            if (BeforeCollapse != null) BeforeCollapse(this, e);
        }

        protected internal virtual void OnBeforeParentCollapse(TreeViewBase.TreeViewCancelEventArgs e)
        {
            if (BeforeParentCollapse != null) BeforeParentCollapse (this, e);
        }

        /// <summary>
        /// Children receive AfterParentCollapse before this node raises AfterCollapse.
        /// </summary>
        protected internal virtual void OnAfterCollapse(TreeViewBase.TreeViewEventArgs e)
        {
            foreach (TreeNode node in Nodes) node.OnAfterParentCollapse (e);
            if (AfterCollapse != null) AfterCollapse(this, e);
        }

        protected internal virtual void OnAfterParentCollapse(TreeViewBase.TreeViewEventArgs e)
        {
            if (AfterParentCollapse != null) AfterParentCollapse (this, e);
        }

        protected virtual void OnBeforeSelect(NodeSelectCancelEventArgs e)
        {
            if (BeforeSelect != null) BeforeSelect(this, e);
       }

        protected virtual void OnAfterSelect(NodeSelectEventArgs e)
        {
            if (AfterSelect != null) AfterSelect(this, e);
        }

        protected internal virtual void OnClick(EventArgs e)
        {
            if (Click != null) Click(this, e);
        }

        protected internal virtual void OnDoubleClick(EventArgs e)
        {
            if (DoubleClick != null) DoubleClick(this, e);
        }

        /// <summary>
        /// A right-click on a node that is already selected skips the selection step, leaving the
        /// current selection as it is; any other press runs BeforeSelect, applies the change unless
        /// cancelled, then raises AfterSelect.
        /// </summary>
        protected internal virtual void OnMouseDown(MouseEventArgs e)
        {
            if ((e.Button != MouseButtons.Right) || (!Selected))
            {
                // Modifier state comes from Control.ModifierKeys at the time of the call, because
                // MouseEventArgs carries no keyboard state.
                NodeSelectCancelEventArgs SelectingArgs = 
                      new NodeSelectCancelEventArgs(this, (Control.ModifierKeys & Keys.Shift) == Keys.Shift,
                                                      (Control.ModifierKeys & Keys.Control) == Keys.Control);
                       
                OnBeforeSelect(SelectingArgs);
                if (!SelectingArgs.Cancel)
                {
                    // With Ctrl held the click toggles this node; without it the node is set
                    // selected, and a click on an already-selected node changes nothing.
                    if(SelectingArgs.CtrlDown) Selected = !Selected;
                    else Selected = true;
                    OnAfterSelect(SelectingArgs);
                }
            }
            // MouseDown handlers run last, whether or not the selection was cancelled.
            if (MouseDown != null) MouseDown(this, e);
        }

        /// <summary>
        /// MouseUp handlers run first; then a right-click shows the menu from GetContextMenu, which
        /// by default returns null so nothing appears.
        /// </summary>
        protected internal virtual void OnMouseUp(MouseEventArgs e)
        {
            if (MouseUp != null) MouseUp (this, e);
            if (e.Button == MouseButtons.Right)
            {
                if ((this.TreeView != null) && _treeView != null)
                {
                    ContextMenuStrip cm = GetContextMenu();
                    if (cm == null) return;
                    OnShowContextMenu(new ShowContextMenuEventArgs (cm));
                    if (cm != null)
                    {
                        // The menu is assigned to the tree only while it is open; the Closed
                        // handler clears it again.
                        _treeView.ContextMenuStrip = cm;
                        // Declared as null first so the anonymous handler can refer to itself and
                        // unsubscribe, which makes it run once per showing and keeps handlers from
                        // piling up over repeated right-clicks.
                        ToolStripDropDownClosedEventHandler onClosed = null;
                        onClosed = delegate (object s, ToolStripDropDownClosedEventArgs ce)
                        {
                            cm.Closed -= onClosed;
                            OnHideContextMenu(new HideContextMenuEventArgs (cm));
                            _treeView.ContextMenuStrip = null;
                        };
                        cm.Closed += onClosed;
                        // Shown one pixel right of and below the pointer, in the tree's client
                        // coordinates.
                        cm.Show (_treeView, new Point(e.X + 1, e.Y + 1));
                    }
                }
            }
        }

        /// <summary>
        /// The sender's Tag must hold a TreeViewToolTip; the size is the padded text block plus,
        /// for the Image style with an image, a padded image block on its left. E.g. text 100x14
        /// becomes 108x22, a 32x32 image becomes 40x40, giving a 148x40 tooltip.
        /// </summary>
        protected internal virtual void OnToolTipPopup(object sender, PopupEventArgs e)
        {
            if (this.TreeView == null) return;
            TreeViewToolTip tvTip = (TreeViewToolTip)((ToolTip) sender).Tag;
           
            // 取得文字字串的Bitmap尺寸
            Size sizeTextBox;
            // A Graphics for the tooltip window measures the text with the same default font used
            // when drawing, and the using block disposes it.
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(e.AssociatedWindow.Handle))
            {
                sizeTextBox = graphics.MeasureString(tvTip.Text,SystemFonts.DefaultFont).ToSize();
            }
            Size sizeImage = new Size(0, 0);
            Size sizeToolTip = new Size(0, 0);

            sizeTextBox = new System.Drawing.Size(sizeTextBox.Width + TreeNode.ToolTipPadding *2,
                                                 sizeTextBox.Height + TreeNode.ToolTipPadding * 2);

            // ToolTip資訊有影像,計算影像的尺寸
            if ((tvTip.Style == TreeViewToolTipStyleConstants.Image) && (tvTip.Image != null))
            {
                int imageWidth = ToolTipPadding * 2 + tvTip.Image.Width;
                int imageHeight = ToolTipPadding * 2 + tvTip.Image.Height;
                sizeImage = new Size(imageWidth, imageHeight);
            }
            // 加總各部分尺寸
            sizeToolTip = new Size (sizeImage.Width + sizeTextBox.Width, System.Math.Max (sizeImage.Height, sizeTextBox.Height));
            // 設定 ToolTip 顯示範圍
            e.ToolTipSize = new Size (sizeToolTip.Width, sizeToolTip.Height);
        }

        /// <summary>
        /// Draws one of three looks chosen from the TreeViewToolTip in the sender's Tag; each brush
        /// is disposed right after use.
        /// </summary>
        protected internal virtual void OnToolTipDraw(object sender, DrawToolTipEventArgs e)
        {
            if (this.TreeView == null) return;
            TreeViewToolTip tvTip = (TreeViewToolTip)((ToolTip) sender).Tag;

            // Red dashed style: MistyRose background, dark red dashed border and dark red text at
            // the padded corner.
            if (tvTip.Style == TreeViewToolTipStyleConstants.RedDashed)
            {
                System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.MistyRose);
                e.Graphics.FillRectangle(brush, e.Bounds);
                brush.Dispose();
                ControlPaint.DrawBorder(e.Graphics, e.Bounds, System.Drawing.Color.DarkRed, ButtonBorderStyle.Dashed);

                brush = new System.Drawing.SolidBrush(System.Drawing.Color.DarkRed);
                e.Graphics.DrawString(e.ToolTipText, SystemFonts.DefaultFont, brush, 
                                      new PointF(e.Bounds.X + ToolTipPadding, e.Bounds.Y + ToolTipPadding), 
                                      StringFormat.GenericDefault);
                brush.Dispose();
            }
            else if ((tvTip.Style == TreeViewToolTipStyleConstants.Image) && (tvTip.Image != null))
            {
                // The image sits one padding in from the corner, matching the image block measured
                // in OnToolTipPopup.
                int imageX = e.Bounds.X + ToolTipPadding;
                int imageY = e.Bounds.Y + ToolTipPadding;
                int imageWidth = tvTip.Image.Width;
                int imageHeight = tvTip.Image.Height;
                Rectangle RectImage = new Rectangle(imageX, imageY, imageWidth, imageHeight);
                
                // 全部背景填色為底色
                System.Drawing.Brush brush = new System.Drawing.SolidBrush(((ToolTip) sender).BackColor);
                e.Graphics.FillRectangle(brush, e.Bounds);
                brush.Dispose();
                ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
                // 於影像區貼上影像
                e.Graphics.DrawImage(tvTip.Image, RectImage);

                brush = new System.Drawing.SolidBrush(((ToolTip) sender).ForeColor);
                // Text starts after the image block plus one more padding; e.g. a 32-pixel image
                // puts the text at X + 44.
                e.Graphics.DrawString(e.ToolTipText, SystemFonts.DefaultFont, brush, 
                                      new PointF(e.Bounds.X + ToolTipPadding * 3 + tvTip.Image.Width, e.Bounds.Y + ToolTipPadding), 
                                      StringFormat.GenericDefault);
                brush.Dispose();
            }
            else
            {
                // Used for the default style and also for the Image style when no image is set,
                // drawing in the tooltip's own colors with a solid border.
                System.Drawing.Brush brush = new System.Drawing.SolidBrush(((ToolTip) sender).BackColor);
                e.Graphics.FillRectangle(brush, e.Bounds);
                brush.Dispose();
                ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.WindowFrame, ButtonBorderStyle.Solid);

                brush = new System.Drawing.SolidBrush(((ToolTip) sender).ForeColor);
                e.Graphics.DrawString(e.ToolTipText, SystemFonts.DefaultFont, brush,
                                      new PointF(e.Bounds.X + ToolTipPadding, e.Bounds.Y + ToolTipPadding), 
                                      StringFormat.GenericDefault);
                brush.Dispose();
            }
        }

        protected internal virtual void OnKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null) KeyDown (this, e);
        }

        protected internal virtual void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null) KeyPress (this, e);
        }

        protected internal virtual void OnKeyUp(KeyEventArgs e)
        {
            if (KeyUp != null) KeyUp (this, e);
        }

         protected virtual void OnImageChanging(System.EventArgs e)
        {
            if (ImageChanging != null) ImageChanging(this, e);
        }

        protected virtual void OnImageChanged(System.EventArgs e)
        {
            if (ImageChanged != null) ImageChanged(this, e);
        }

        protected internal virtual void OnAfterLabelEdit(TreeViewBase.NodeLabelEditEventArgs e)
        {
            if(AfterLabelEdit != null) AfterLabelEdit (this, e);
        }

        /// <summary>
        /// Returns null when the drag data holds no DataBindingNodeHandle; otherwise the handle is
        /// asked, with this node passed in, for the dragged node.
        /// </summary>
        protected virtual TreeNode GetNodeFromDataObject(System.Windows.Forms.IDataObject dataObject) 
        {
            if (!(dataObject.GetDataPresent(typeof(DataBindingNodeHandle)))) return null;
            DataBindingNodeHandle draggedH = (DataBindingNodeHandle)(dataObject.GetData(typeof(DataBindingNodeHandle)));
            return draggedH.GetNode (this);
        }

        /// <summary>
        /// Adds Link to the current effect only when the drag allows Link and the dragged node
        /// passes IsCompatible; OR-ing keeps any effects already set, and handlers run afterwards.
        /// </summary>
        protected internal virtual void OnDragEnter(System.Windows.Forms.DragEventArgs e)
        {
            if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link)
                && IsCompatible (GetNodeFromDataObject(e.Data)))
            {
                e.Effect = e.Effect | DragDropEffects.Link;
            }
            if (DragEnter != null) DragEnter(this, e);
        }

        protected internal virtual void OnDragLeave(System.EventArgs e)
        {
            if(DragLeave != null) DragLeave (this, e);
        }

        /// <summary>
        /// Repeats the DragEnter check on every move so the effect stays correct over this node.
        /// </summary>
        protected internal virtual void OnDragOver(System.Windows.Forms.DragEventArgs e)
        {
            if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link)
                && IsCompatible(GetNodeFromDataObject(e.Data)))
            {
                e.Effect = e.Effect | DragDropEffects.Link;
            }
            if (DragOver != null) DragOver (this, e);
        }

        /// <summary>
        /// Only raises DragDrop; this method does not set SourceNode itself.
        /// </summary>
        protected internal virtual void OnDragDrop(System.Windows.Forms.DragEventArgs e)
        {
            if (DragDrop != null) DragDrop (this, e);
        }

        /// <summary>
        /// Starts a Link-only drag carrying a handle when the dragged item is a DataBindingNode and
        /// this node is a link source; ItemDrag handlers run after the DoDragDrop call returns, and
        /// also when no drag was started.
        /// </summary>
        protected internal virtual void OnItemDrag(System.Windows.Forms.ItemDragEventArgs e)
        {
            DataBindingNode dataBindingNode = e.Item as DataBindingNode;
            if (dataBindingNode != null && this.Links != null)
            {
                DataBindingNodeHandle handle = new DataBindingNodeHandle (dataBindingNode);
                this.DoDragDrop (handle, DragDropEffects.Link);
            }
            if (this.ItemDrag != null)
            {
                this.ItemDrag (this, e);
            }
        }

        protected virtual void OnGiveFeedback(System.Windows.Forms.GiveFeedbackEventArgs e)
        {
            if (this.GiveFeedback != null)
            {
                this.GiveFeedback (this, e);
            }
        }
         #endregion
        #region Public Method
        /// <summary>
        /// Returning null makes OnMouseUp skip the menu; a derived node returns a strip to enable
        /// one.
        /// </summary>
        protected virtual ContextMenuStrip GetContextMenu()
        {
            return null;
        }

        /// <summary>
        /// Default tooltip has empty text.
        /// </summary>
        protected internal virtual TreeViewToolTip GetToolTip()
        {
            return new TreeViewToolTip ("");
        }

        /// <summary>
        /// A drop is accepted only when this node is a destination candidate and the other node
        /// exists, is a link source, is not this node and belongs to the same tree; e.g. dragging a
        /// node onto itself gives false.
        /// </summary>
        protected internal virtual bool IsCompatible(TreeNode other)
        {
            return (this._isLinkDestinationCandidate
                    && other != null
                    && other.Links != null
                    && other != this
                    && other.TreeView == this.TreeView);
        }

        protected virtual void OnShowContextMenu(ShowContextMenuEventArgs e)
        {
            if (ShowContextMenu != null) ShowContextMenu(this, e);
        }

        protected virtual void OnHideContextMenu(HideContextMenuEventArgs e)
        {
            if (HideContextMenu != null) HideContextMenu(this, e);
        }
        #endregion
        #region Internal Property
        internal System.Drawing.Rectangle VisibleBounds
        {
            get  {return _visibleBounds; }
        }

        /// <summary>
        /// Marshals itself onto the tree's UI thread when needed, then caches the bounds of the
        /// topmost collapsed ancestor, or of this node if every ancestor is expanded.
        /// </summary>
        internal void UpdateVisibleBounds()
        {
            if (this.TreeView != null && this.TreeView.InvokeRequired) 
            {
                this.TreeView.Invoke(new MethodInvoker(UpdateVisibleBounds));
                return;
            }
            TreeNodeBase visNode = this;
            for (TreeNode parentNode = this.Parent; parentNode != null; parentNode = parentNode.Parent)
            {
                // The loop runs to the root and keeps overwriting, so the highest collapsed
                // ancestor wins; e.g. with the grandparent collapsed and the parent expanded, the
                // grandparent's bounds are used.
                if (!parentNode.IsExpanded) visNode = parentNode;
            }
            _visibleBounds = visNode.Bounds;
            return;
        }

        /// <summary>
        /// One pixel right of the cached visible bounds.
        /// </summary>
        internal int NodeLinkX
        {
            get
            { 
                int x  = VisibleBounds.Right;
                return x + 1;
            }
        }

        /// <summary>
        /// Vertical midpoint of the cached bounds using integer division; e.g. Top 20 and Height 17
        /// give 28.
        /// </summary>
        internal int NodeLinkY
        {
            get 
            {
                int cy = VisibleBounds.Height;
                int y  = VisibleBounds.Top;
                return (y + (cy / 2));
            }
        }
        #endregion
        #region Private Method
        /// <summary>
        /// Climbs from this node to the nearest ancestor that appears in the exposed list, or stops
        /// at this node if it is exposed, then steps one place back or forward; null is returned
        /// past either end.
        /// </summary>
        private TreeNode AdjacentExposedNode(bool previous)
        {
            ArrayList exposedNodes = new ArrayList (ExposedNodes);
            if (exposedNodes == null) return null;

            TreeNode node;
            for (node = this; (node != null) && !exposedNodes.Contains(node); node = node.Parent) ;
            // Raised with a resource message when neither this node nor any ancestor is in the
            // exposed list.
            if (node == null) throw new System.ApplicationException (Resources.RkNotHaveAncestor);

            int i = exposedNodes.IndexOf (node);
            int adjacentIndex = previous ? i - 1 : i + 1;
            if (adjacentIndex < 0 || adjacentIndex == exposedNodes.Count)
                return null;
            else
                return (TreeNode) exposedNodes [adjacentIndex];
        }

        /// <summary>
        /// Appends in pre-order, each node before its children, and skips the subtree of every
        /// collapsed node.
        /// </summary>
        private void AddExposedNodes(TreeNodeCollection nodes, ref ArrayList exposedNodes)
        {
            foreach (TreeNode childNode in nodes)
            {
                exposedNodes.Add (childNode);
                if (childNode.IsExpanded) AddExposedNodes (childNode.Nodes, ref exposedNodes);
            }
        }
        #endregion
    }
}
