/*
 * Defines a tree-view node that can be the source or destination of links to other nodes, together
 * with the link, link-line and link-list types those links use. A node built as a link-source
 * candidate owns a CogTreeLinks list. Setting SourceNode on a destination moves the link from the
 * old source's list to the new one's, and dropping a dragged source node with the Link effect does
 * the same through a CogTreeNodeHandle data object. Property setters report what changed through
 * OnChanged with one bit flag per property, and the protected internal On... methods pass expand,
 * collapse, mouse, key, drag and tooltip events to the node's handlers. Previous and next
 * navigation walks a flattened list of the nodes whose ancestors are all expanded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// The node keeps the CogTreeView given at construction in TreeView_, and whether it can be a
    /// link source or a link destination is fixed there too.
    /// </summary>
    public class CogTreeNode : CogTreeNodeBase
    {
        /// <summary>
        /// Shares the value 4 with SfTag.
        /// </summary>
        private const long Sf0 = 4L;
        /// <summary>
        /// Change flags passed to OnChanged are single bits, so several can be combined into one
        /// mask. This class uses 4 through 1024, and SfNextSf (2048) is the first bit left free for
        /// derived classes.
        /// </summary>
        public const long SfTag = 4L;
        public const long SfSelected = 8L;
        public const long SfForeColorSelected = 16L;
        public const long SfBackColorSelected = 32L;
        public const long SfStateImageIndex = 64L;
        public const long SfImage = 128L;
        public const long SfSourceNode = 256L;
        public const long SfHasAnonymousLinkSource = 512L;
        public const long SfInitializedForUseAsLinkSource = 1024L;
        protected const long SfNextSf = 2048L;
        /// <summary>
        /// Records the Shift and Ctrl state read from Control.ModifierKeys at the moment the mouse
        /// button went down.
        /// </summary>
        public class CogNodeSelectEventArgs:EventArgs
        {
            public CogNodeSelectEventArgs(CogTreeNode node,bool shiftDown,bool ctrlDown)
            {
                Node = node;
                ShiftDown = shiftDown;
                CtrlDown = ctrlDown;
            }
            public readonly CogTreeNode Node;
            public readonly bool ShiftDown;
            public readonly bool CtrlDown;
        }
        /// <summary>
        /// Passed to BeforeSelect handlers before the selection flag is touched.
        /// </summary>
        public class CogNodeSelectCancelEventArgs: CogNodeSelectEventArgs
        {
            public CogNodeSelectCancelEventArgs(CogTreeNode node,bool shiftDown,bool ctrlDown): base(node, shiftDown, ctrlDown)
            {
            }

            /// <summary>
            /// Starts false. Setting it true in a BeforeSelect handler leaves Selected unchanged
            /// and suppresses AfterSelect.
            /// </summary>
            public bool Cancel;
        }
        /// <summary>
        /// Carries the menu that OnMouseUp is about to show or has just shown, so handlers can
        /// adjust or inspect it.
        /// </summary>
        public class ContextMenuEventArgs : EventArgs
        {
            public ContextMenuEventArgs(ContextMenu cm)
            {
                ContextMenu = cm;
            }
            public readonly ContextMenu ContextMenu;
        }
        public class ShowContextMenuEventArgs : ContextMenuEventArgs
        {
            public ShowContextMenuEventArgs(ContextMenu cm) : base(cm)
            {
            }
        }
        public class HideContextMenuEventArgs : ContextMenuEventArgs
        {
            public HideContextMenuEventArgs(ContextMenu cm) : base(cm)
            {
            }
        }
        public delegate void CogNodeSelectCancelEventHandler(object sender, CogNodeSelectCancelEventArgs e);
        public delegate void CogNodeSelectEventHandler(object sender, CogNodeSelectEventArgs e);
        public delegate void HideContextMenuEventHandler(object sender, HideContextMenuEventArgs e);
        public delegate void ShowContextMenuEventHandler(object sender, ShowContextMenuEventArgs e);
        /// <summary>
        /// The Parent variants of these events are raised on each direct child when its parent
        /// expands or collapses, before the parent's own handlers run.
        /// </summary>
        public event CogTreeViewBase.CogTreeViewCancelEventHandler BeforeExpand;
        public event CogTreeViewBase.CogTreeViewCancelEventHandler BeforeParentExpand;
        public event CogTreeViewBase.CogTreeViewEventHandler AfterExpand;
        public event CogTreeViewBase.CogTreeViewEventHandler AfterParentExpand;
        public event CogTreeViewBase.CogTreeViewCancelEventHandler BeforeCollapse;
        public event CogTreeViewBase.CogTreeViewCancelEventHandler BeforeParentCollapse;
        public event CogTreeViewBase.CogTreeViewEventHandler AfterCollapse;
        public event CogTreeViewBase.CogTreeViewEventHandler AfterParentCollapse;
        public event CogTreeViewBase.CogNodeLabelEditEventHandler AfterLabelEdit;
        public event CogNodeSelectCancelEventHandler BeforeSelect;
        public event CogNodeSelectEventHandler AfterSelect;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyUp;
        public event DragEventHandler DragEnter;
        public event EventHandler DragLeave;
        public event DragEventHandler DragOver;
        public event DragEventHandler DragDrop;
        public event ItemDragEventHandler ItemDrag;
        public event GiveFeedbackEventHandler GiveFeedback;
        public event EventHandler ImageChanging;
        public event EventHandler ImageChanged;
        public event ShowContextMenuEventHandler ShowContextMenu;
        public event HideContextMenuEventHandler HideContextMenu;
        /// <summary>
        /// Uses anchor None and then the defaults of the next constructor.
        /// </summary>
        public CogTreeNode(CogTreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate) : this(treeView, isLinkSourceCandidate, isLinkDestinationCandidate, CogTreeView.CogNodeAnchorConstants.None)
        {
        }
        /// <summary>
        /// Uses the text "Untitled" and image index 0 for both the normal and the selected image.
        /// </summary>
        public CogTreeNode(CogTreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate, CogTreeView.CogNodeAnchorConstants anchor) : this(treeView, isLinkSourceCandidate, isLinkDestinationCandidate, anchor, "Untitled", 0, 0)
        {
        }
        /// <summary>
        /// The base constructor runs before this body, so the null check on treeView happens only
        /// after the base has already received the value.
        /// </summary>
        public CogTreeNode(CogTreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate, CogTreeView.CogNodeAnchorConstants anchor, string text, int imageIndex, int selectedImageIndex) : base(treeView, text, imageIndex, selectedImageIndex)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView", "CogTreeView cannot be null");
            }
            TreeView_ = treeView;
            // Only source candidates get a Links list. InitializedForUseAsLinkSource,
            // IsCompatible, OnDragDrop and OnItemDrag all test Links for null to decide whether
            // this node can feed links.
            if (isLinkSourceCandidate)
            {
                Links = new CogTreeLinks(this);
            }
            else
            {
                Links = null;
            }
            IsLinkDestinationCandidate_ = isLinkDestinationCandidate;
            anchor_ = anchor;
        }
        /// <summary>
        /// Plain storage with no change notification, unlike the other setters.
        /// </summary>
        public virtual object Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        public CogTreeNode SourceNode
        {
            get
            {
                return SourceNode_;
            }
            // Keeps the source's Links list in step with this field. For example, if B's source is
            // C and B.SourceNode is set to A, flag 256 is raised, the link to B is removed from
            // C.Links, and a link to B is added to A.Links. If the new source has no Links list,
            // the field still changes but no link is recorded.
            set
            {
                // Cleared before the equality test, so even assigning the current source turns an
                // anonymous source off.
                HasAnonymousLinkSource = false;
                CogTreeNode sourceNode_ = SourceNode_;
                CogTreeNode cogTreeNode = value;
                if (cogTreeNode == sourceNode_)
                {
                    return;
                }
                SourceNode_ = cogTreeNode;
                OnChanged(256L);
                if (sourceNode_ != null && sourceNode_.Links != null)
                {
                    // IndexOf compares each link's ToNode with this node, and the link object
                    // found at that index is the one removed.
                    int num = sourceNode_.Links.IndexOf(this);
                    if (num != -1)
                    {
                        sourceNode_.Links.Remove(sourceNode_.Links[num]);
                    }
                }
                if (cogTreeNode != null && cogTreeNode.Links != null)
                {
                    // The Contains check keeps a second link to the same destination out of the
                    // list, because CogTreeLinks.Add does not check for duplicates itself.
                    if (!cogTreeNode.Links.Contains(this))
                    {
                        cogTreeNode.Links.Add(this);
                    }
                }
            }
        }
        public bool HasAnonymousLinkSource
        {
            get
            {
                return _HasAnonymousLinkSource;
            }
            // Raises flag 512 and registers or unregisters with the tree view only when the value
            // actually changes. With no tree view, only the field and the flag change.
            set
            {
                if (_HasAnonymousLinkSource == value)
                {
                    return;
                }
                _HasAnonymousLinkSource = value;
                OnChanged(512L);
                if (TreeView == null)
                {
                    return;
                }
                if (_HasAnonymousLinkSource)
                {
                    TreeView.RegisterNodeWithAnonymousSource(this);
                    return;
                }
                TreeView.UnregisterNodeWithAnonymousSource(this);
            }
        }
        public virtual bool InitializedForUseAsLinkSource
        {
            get
            {
                // Links is readonly and set only in the constructor, so this stays true for
                // exactly the nodes built as link-source candidates.
                return Links != null;
            }
        }
        /// <summary>
        /// Read-only and fixed by the constructor.
        /// </summary>
        [DefaultValue(CogTreeView.CogNodeAnchorConstants.None)]
        public CogTreeView.CogNodeAnchorConstants Anchor
        {
            get
            {
                return anchor_;
            }
        }
        public virtual Image Image
        {
            get
            {
                return Image_;
            }
            // Has no equality check, so assigning the current image still raises ImageChanging,
            // flag 128 and ImageChanged, in that order.
            set
            {
                OnImageChanging(new EventArgs());
                Image_ = value;
                OnChanged(128L);
                OnImageChanged(new EventArgs());
            }
        }
        public CogTreeNodeCollection SiblingNodes
        {
            // Root nodes take their siblings from the tree view's top-level collection. A node
            // with neither a parent nor a tree view gets null.
            get
            {
                if (Parent != null)
                {
                    return Parent.Nodes;
                }
                if (TreeView != null)
                {
                    return TreeView.Nodes;
                }
                return null;
            }
        }
        public bool Selected
        {
            get
            {
                return _Selected;
            }
            // Changes only this node's flag and never clears the selection of its siblings.
            set
            {
                if (value != _Selected)
                {
                    _Selected = value;
                    OnChanged(8L);
                }
            }
        }
        /// <summary>
        /// Starts at -1.
        /// </summary>
        public int StateImageIndex
        {
            get
            {
                return _StateImageIndex;
            }
            set
            {
                if (value != _StateImageIndex)
                {
                    _StateImageIndex = value;
                    OnChanged(64L);
                }
            }
        }
        public Color ForeColorSelected
        {
            get
            {
                return _ForeColorSelected;
            }
            set
            {
                // Returns when the new colour equals the current one, so flag 16 is raised only
                // for a real change.
                if (!(value != _ForeColorSelected))
                {
                    return;
                }
                _ForeColorSelected = value;
                OnChanged(16L);
            }
        }
        public Color BackColorSelected
        {
            get
            {
                return _BackColorSelected;
            }
            set
            {
                if (!(value != _BackColorSelected))
                {
                    return;
                }
                _BackColorSelected = value;
                OnChanged(32L);
            }
        }
        /// <summary>
        /// Null when this node, or its nearest exposed ancestor, is first in the exposed order.
        /// </summary>
        public CogTreeNode PrevExposedNode
        {
            get
            {
                return AdjacentExposedNode(true);
            }
        }
        /// <summary>
        /// Null when this node, or its nearest exposed ancestor, is last in the exposed order.
        /// </summary>
        public CogTreeNode NextExposedNode
        {
            get
            {
                return AdjacentExposedNode(false);
            }
        }
        /// <summary>
        /// Gives the distance from a point to the nearest edge of Bounds, rounded to an integer,
        /// and 0 when the point lies inside. For example, with Bounds left 10, right 50, top 20 and
        /// bottom 30, the point (2, 36) gives dx 8 and dy 6, so it returns 10.
        /// </summary>
        public int GetDistanceTo(int x, int y)
        {
            Rectangle bounds = Bounds;
            int num = 0;
            if (x < bounds.Left)
            {
                num = bounds.Left - x;
            }
            else if (x > bounds.Right)
            {
                num = x - bounds.Right;
            }
            int num2 = 0;
            if (y < bounds.Top)
            {
                num2 = bounds.Top - y;
            }
            else if (y > bounds.Bottom)
            {
                num2 = y - bounds.Bottom;
            }
            return (int)Math.Round(Math.Sqrt(num * num + num2 * num2));
        }
        /// <summary>
        /// The drag itself is run by the tree view, so a detached node throws instead of starting
        /// one.
        /// </summary>
        public DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects)
        {
            CogTreeView treeView = TreeView;
            if (treeView == null)
            {
                throw new InvalidOperationException("Cannot call DoDragDrop unless node is part of a TreeView.");
            }
            return treeView.DoDragDropNode(data, allowedEffects);
        }
        /// <summary>
        /// Includes this node when it is selected. It returns an empty list, not null, when the
        /// node has no siblings collection.
        /// </summary>
        protected ArrayList SelectedSiblingNodes
        {
            get
            {
                CogTreeNodeCollection siblingNodes = SiblingNodes;
                var list = new ArrayList();
                if (siblingNodes != null)
                {
                    foreach (CogTreeNode cogTreeNode in siblingNodes)
                    {
                        if (cogTreeNode.Selected)
                        {
                            list.Add(cogTreeNode);
                        }
                    }
                }
                return list;
            }
        }
        /// <summary>
        /// Empty hook for derived classes, called before loading.
        /// </summary>
        protected internal virtual void OnLoading()
        {
        }
        /// <summary>
        /// When called from a worker thread, it re-runs itself synchronously on the tree view's
        /// thread through Invoke, so StartTracking always runs on the control's thread.
        /// </summary>
        protected internal virtual void OnLoaded()
        {
            if (TreeView_.InvokeRequired)
            {
                TreeView_.Invoke(new MethodInvoker(OnLoaded));
                return;
            }
            TreeView_.StartTracking(this);
        }
        /// <summary>
        /// Empty hook for derived classes, called before unloading.
        /// </summary>
        protected internal virtual void OnUnloading()
        {
        }
        /// <summary>
        /// Marshals to the control's thread the same way as OnLoaded, stops tracking, and then
        /// empties this node's own outgoing link list.
        /// </summary>
        protected internal virtual void OnUnloaded()
        {
            if (TreeView_.InvokeRequired)
            {
                TreeView_.Invoke(new MethodInvoker(OnUnloaded));
                return;
            }
            TreeView_.StopTracking(this);
            if (Links != null)
            {
                Links.Clear();
            }
        }
        /// <summary>
        /// Only direct children are notified; OnBeforeParentExpand does not recurse. They all get
        /// the same args object, so a Cancel set by any child's handler is already visible to this
        /// node's BeforeExpand handlers.
        /// </summary>
        protected internal virtual void OnBeforeExpand(CogTreeViewBase.CogTreeViewCancelEventArgs e)
        {
            foreach (CogTreeNode cogTreeNode in Nodes)
            {
                cogTreeNode.OnBeforeParentExpand(e);
            }
            if (BeforeExpand != null)
            {
                BeforeExpand(this, e);
            }
        }
        protected internal virtual void OnBeforeParentExpand(CogTreeViewBase.CogTreeViewCancelEventArgs e)
        {
            if (BeforeParentExpand != null)
            {
                BeforeParentExpand(this, e);
            }
        }
        /// <summary>
        /// Children's AfterParentExpand handlers run before this node's AfterExpand handlers, all
        /// with the same args.
        /// </summary>
        protected internal virtual void OnAfterExpand(CogTreeViewBase.CogTreeViewEventArgs e)
        {
            foreach (CogTreeNode cogTreeNode in Nodes)
            {
                cogTreeNode.OnAfterParentExpand(e);
            }
            if (AfterExpand != null)
            {
                AfterExpand(this, e);
            }
        }
        protected internal virtual void OnAfterParentExpand(CogTreeViewBase.CogTreeViewEventArgs e)
        {
            if (AfterParentExpand != null)
            {
                AfterParentExpand(this, e);
            }
        }
        /// <summary>
        /// Same order as OnBeforeExpand: the direct children first, sharing one args object, then
        /// this node's own handlers.
        /// </summary>
        protected internal virtual void OnBeforeCollapse(CogTreeViewBase.CogTreeViewCancelEventArgs e)
        {
            foreach (CogTreeNode cogTreeNode in Nodes)
            {
                cogTreeNode.OnBeforeParentCollapse(e);
            }
            if (BeforeCollapse != null)
            {
                BeforeCollapse(this, e);
            }
        }
        protected internal virtual void OnBeforeParentCollapse(CogTreeViewBase.CogTreeViewCancelEventArgs e)
        {
            if (BeforeParentCollapse != null)
            {
                BeforeParentCollapse(this, e);
            }
        }
        /// <summary>
        /// Same order as OnAfterExpand: the direct children first, then this node.
        /// </summary>
        protected internal virtual void OnAfterCollapse(CogTreeViewBase.CogTreeViewEventArgs e)
        {
            foreach (CogTreeNode cogTreeNode in Nodes)
            {
                cogTreeNode.OnAfterParentCollapse(e);
            }
            if (AfterCollapse != null)
            {
                AfterCollapse(this, e);
            }
        }
        protected internal virtual void OnAfterParentCollapse(CogTreeViewBase.CogTreeViewEventArgs e)
        {
            if (AfterParentCollapse != null)
            {
                AfterParentCollapse(this, e);
            }
        }
        protected virtual void OnBeforeSelect(CogNodeSelectCancelEventArgs e)
        {
            if (BeforeSelect != null)
            {
                BeforeSelect(this, e);
            }
        }
        protected virtual void OnAfterSelect(CogNodeSelectEventArgs e)
        {
            if (AfterSelect != null)
            {
                AfterSelect(this, e);
            }
        }
        protected internal virtual void OnClick(EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }
        protected internal virtual void OnDoubleClick(EventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, e);
            }
        }
        /// <summary>
        /// A right press on a node that is already selected skips selection, so the context menu
        /// shown on release applies to the current selection. Otherwise Ctrl toggles the flag and a
        /// plain press sets it true. For example, a Ctrl+left press on a selected node clears it
        /// and still raises AfterSelect. Shift is recorded in the args but not acted on here.
        /// </summary>
        protected internal virtual void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || !Selected)
            {
                var e2 = new CogNodeSelectCancelEventArgs(this, (Control.ModifierKeys & Keys.Shift) == Keys.Shift, (Control.ModifierKeys & Keys.Control) == Keys.Control);
                OnBeforeSelect(e2);
                if (!e2.Cancel)
                {
                    if (e2.CtrlDown)
                    {
                        Selected = !Selected;
                    }
                    else
                    {
                        Selected = true;
                    }
                    OnAfterSelect(e2);
                }
            }
            // Runs whether or not the selection was cancelled.
            if (MouseDown != null)
            {
                MouseDown(this, e);
            }
        }
        /// <summary>
        /// MouseUp handlers run first. A context menu is then shown only for the right button when
        /// the node belongs to a tree view.
        /// </summary>
        protected internal virtual void OnMouseUp(MouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
            if (e.Button != MouseButtons.Right || TreeView == null || TreeView_ == null)
            {
                return;
            }
            // The default GetContextMenu returns null, so a plain node shows no menu.
            ContextMenu contextMenu = GetContextMenu();
            if (contextMenu == null)
            {
                return;
            }
            OnShowContextMenu(new ShowContextMenuEventArgs(contextMenu));
            if (contextMenu != null)
            {
                // The menu is attached to the tree view only while it is shown, at the mouse
                // position, and detached again after Show returns and the hide handlers have run.
                TreeView_.ContextMenu = contextMenu;
                contextMenu.Show(TreeView_, new Point(e.X, e.Y));
            }
            OnHideContextMenu(new HideContextMenuEventArgs(contextMenu));
            TreeView_.ContextMenu = null;
            // Disposal is queued with BeginInvoke rather than done at once, so it runs later from
            // the tree view's message queue. This is why GetContextMenu must return a new menu
            // each time.
            var value = new MethodInvoker(contextMenu.Dispose);
            TreeView_.BeginInvoke(value);
        }
        /// <summary>
        /// Sizes the tooltip from the CogTreeViewToolTip kept in the ToolTip's Tag. The text is
        /// measured with the system default font on the window the tip belongs to, with 8 pixels
        /// added each way. With the Image style and an image, the image size plus 8 is placed
        /// beside the text. For example, text of 100x15 with a 32x32 image gives (40 + 108) by
        /// max(40, 23), which is 148x40.
        /// </summary>
        protected internal virtual void OnToolTipPopup(object sender, PopupEventArgs e)
        {
            if (TreeView == null)
            {
                return;
            }
            var cogTreeViewToolTip = (CogTreeViewToolTip)((ToolTip)sender).Tag;
            Size size;
            using (Graphics measureGraphics = Graphics.FromHwnd(e.AssociatedWindow.Handle))
            {
                size = measureGraphics.MeasureString(cogTreeViewToolTip.Text, SystemFonts.DefaultFont).ToSize();
            }
            var size2 = new Size(0, 0);
            var size3 = new Size(0, 0);
            size = new Size(size.Width + 8, size.Height + 8);
            if (cogTreeViewToolTip.Style == CogTreeViewToolTipStyleConstants.Image && cogTreeViewToolTip.Image != null)
            {
                int width = 8 + cogTreeViewToolTip.Image.Width;
                int height = 8 + cogTreeViewToolTip.Image.Height;
                size2 = new Size(width, height);
            }
            size3 = new Size(size2.Width + size.Width, Math.Max(size2.Height, size.Height));
            e.ToolTipSize = new Size(size3.Width, size3.Height);
        }
        /// <summary>
        /// Draws one of three looks. RedDashed uses a misty-rose fill, a dashed dark-red border and
        /// dark-red text. The Image style with an image draws the image and then the text beside
        /// it. Every other case, including the Image style without an image, uses the ToolTip's own
        /// colours and a solid border. Text always starts 4 pixels in from the top-left.
        /// </summary>
        protected internal virtual void OnToolTipDraw(object sender, DrawToolTipEventArgs e)
        {
            if (TreeView == null)
            {
                return;
            }
            var toolTip = (CogTreeViewToolTip)((ToolTip)sender).Tag;
            if (toolTip.Style == CogTreeViewToolTipStyleConstants.RedDashed)
            {
                var solidBrush = new SolidBrush(Color.MistyRose);
                e.Graphics.FillRectangle(solidBrush, e.Bounds);
                solidBrush.Dispose();
                ControlPaint.DrawBorder(e.Graphics, e.Bounds, Color.DarkRed, ButtonBorderStyle.Dashed);
                solidBrush = new SolidBrush(Color.DarkRed);
                Graphics graphics = e.Graphics;
                string toolTipText = e.ToolTipText;
                Font defaultFont = SystemFonts.DefaultFont;
                SolidBrush brush = solidBrush;
                var bounds = e.Bounds;
                float num = bounds.X + 4;
                bounds = e.Bounds;
                graphics.DrawString(toolTipText, defaultFont, brush, new PointF(num, bounds.Y + 4), StringFormat.GenericDefault);
                solidBrush.Dispose();
                return;
            }
            // Falls back to the plain look when the Image style has no image, which matches
            // OnToolTipPopup reserving no image space in that case.
            if (toolTip.Style != CogTreeViewToolTipStyleConstants.Image || toolTip.Image == null)
            {
                var solidBrush2 = new SolidBrush(((ToolTip)sender).BackColor);
                e.Graphics.FillRectangle(solidBrush2, e.Bounds);
                solidBrush2.Dispose();
                ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
                solidBrush2 = new SolidBrush(((ToolTip)sender).ForeColor);
                Graphics graphics2 = e.Graphics;
                string toolTipText2 = e.ToolTipText;
                Font defaultFont2 = SystemFonts.DefaultFont;
                SolidBrush brush2 = solidBrush2;
                var bounds = e.Bounds;
                float num2 = bounds.X + 4;
                bounds = e.Bounds;
                graphics2.DrawString(toolTipText2, defaultFont2, brush2, new PointF(num2, bounds.Y + 4), StringFormat.GenericDefault);
                solidBrush2.Dispose();
                return;
            }
            // The image is placed at its natural size, 4 pixels in from the top-left of the
            // bounds.
            var bounds2 = e.Bounds;
            int x = bounds2.X + 4;
            bounds2 = e.Bounds;
            int y = bounds2.Y + 4;
            int width = toolTip.Image.Width;
            int height = toolTip.Image.Height;
            var rectangle = new Rectangle(x, y, width, height);
            var solidBrush3 = new SolidBrush(((ToolTip)sender).BackColor);
            e.Graphics.FillRectangle(solidBrush3, e.Bounds);
            solidBrush3.Dispose();
            ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
            e.Graphics.DrawImage(toolTip.Image, rectangle);
            solidBrush3 = new SolidBrush(((ToolTip)sender).ForeColor);
            Graphics graphics3 = e.Graphics;
            string toolTipText3 = e.ToolTipText;
            Font defaultFont3 = SystemFonts.DefaultFont;
            SolidBrush brush3 = solidBrush3;
            var bounds3 = e.Bounds;
            // The text starts 4 pixels of padding plus the image width plus an 8-pixel gap in, so
            // a 32-pixel image puts it at X + 44. This matches the width reserved in
            // OnToolTipPopup.
            float num3 = bounds3.X + 12 + toolTip.Image.Width;
            bounds3 = e.Bounds;
            graphics3.DrawString(toolTipText3, defaultFont3, brush3, new PointF(num3, bounds3.Y + 4), StringFormat.GenericDefault);
            solidBrush3.Dispose();
        }
        protected internal virtual void OnKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null)
            {
                KeyDown(this, e);
            }
        }
        protected internal virtual void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null)
            {
                KeyPress(this, e);
            }
        }
        protected internal virtual void OnKeyUp(KeyEventArgs e)
        {
            if (KeyUp != null)
            {
                KeyUp(this, e);
            }
        }
        protected virtual void OnImageChanging(EventArgs e)
        {
            if (ImageChanging != null)
            {
                ImageChanging(this, e);
            }
        }
        protected virtual void OnImageChanged(EventArgs e)
        {
            if (ImageChanged != null)
            {
                ImageChanged(this, e);
            }
        }
        protected internal virtual void OnAfterLabelEdit(CogTreeViewBase.CogNodeLabelEditEventArgs e)
        {
            if (AfterLabelEdit != null)
            {
                AfterLabelEdit(this, e);
            }
        }
        /// <summary>
        /// Accepts either a node placed directly in the data object or a CogTreeNodeHandle wrapping
        /// one, and returns null when neither is present. Drags started by OnItemDrag carry a
        /// handle.
        /// </summary>
        protected virtual CogTreeNode GetNodeFromDataObject(IDataObject dataObject)
        {
            var cogTreeNode = (CogTreeNode)dataObject.GetData(typeof(CogTreeNode));
            if (cogTreeNode == null)
            {
                var cogTreeNodeHandle = (CogTreeNodeHandle)dataObject.GetData(typeof(CogTreeNodeHandle));
                if (cogTreeNodeHandle != null)
                {
                    cogTreeNode = cogTreeNodeHandle.Node;
                }
            }
            return cogTreeNode;
        }
        /// <summary>
        /// True only when every bit of effectFlag is present. For example, Copy|Link tested for
        /// Link gives true, and a flag of None always gives true.
        /// </summary>
        protected static bool IsEffectSet(DragDropEffects effectsSet, DragDropEffects effectFlag)
        {
            return (effectsSet & effectFlag) == effectFlag;
        }
        /// <summary>
        /// Adds Link to the current effect only when the source allows linking and the dragged node
        /// passes IsCompatible. Handlers then run and may still change the effect.
        /// </summary>
        protected internal virtual void OnDragEnter(DragEventArgs e)
        {
            if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link) && IsCompatible(GetNodeFromDataObject(e.Data)))
            {
                e.Effect |= DragDropEffects.Link;
            }
            if (DragEnter != null)
            {
                DragEnter(this, e);
            }
        }
        protected internal virtual void OnDragLeave(EventArgs e)
        {
            if (DragLeave != null)
            {
                DragLeave(this, e);
            }
        }
        /// <summary>
        /// Re-evaluated on every move so the cursor follows whether the node under it accepts the
        /// link.
        /// </summary>
        protected internal virtual void OnDragOver(DragEventArgs e)
        {
            if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link) && IsCompatible(GetNodeFromDataObject(e.Data)))
            {
                e.Effect |= DragDropEffects.Link;
            }
            if (DragOver != null)
            {
                DragOver(this, e);
            }
        }
        /// <summary>
        /// On a compatible drop from a node that owns a Links list, the link to this node moves
        /// from the current source's list to the dragged node's list.
        /// </summary>
        protected internal virtual void OnDragDrop(DragEventArgs e)
        {
            if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link))
            {
                CogTreeNode nodeFromDataObject = GetNodeFromDataObject(e.Data);
                if (IsCompatible(nodeFromDataObject) && nodeFromDataObject.Links != null)
                {
                    if (SourceNode_ != null)
                    {
                        if (SourceNode_.Links == null || !SourceNode_.Links.Contains(this))
                        {
                            // Thrown when the current source's list has no link to this node, so
                            // the drop stops before either list is changed.
                            throw new ApplicationException();
                        }
                        SourceNode_.Links.Remove(this);
                    }
                    nodeFromDataObject.Links.Add(this);
                    e.Effect |= DragDropEffects.Link;
                }
            }
            if (DragDrop != null)
            {
                DragDrop.Invoke(this, e);
            }
        }
        /// <summary>
        /// Only nodes that own a Links list start a link drag, and the node is wrapped in a
        /// CogTreeNodeHandle. ItemDrag handlers run whether or not a drag was started.
        /// </summary>
        protected internal virtual void OnItemDrag(ItemDragEventArgs e)
        {
            if (Links != null)
            {
                DoDragDrop(new CogTreeNodeHandle((CogTreeNode)e.Item), DragDropEffects.Link);
            }
            if (ItemDrag != null)
            {
                ItemDrag(this, e);
            }
        }
        protected virtual void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            if (GiveFeedback != null)
            {
                GiveFeedback(this, e);
            }
        }
        /// <summary>
        /// Both serialization directions are handed to CogSerializationSurrogate. The
        /// (SerializationInfo, StreamingContext) constructor is the one ISerializable
        /// deserialization calls.
        /// </summary>
        [Serializable]
        private sealed class CogTreeNodeHandle : ISerializable
        {
            public CogTreeNodeHandle(CogTreeNode node)
            {
                Node = node;
            }
            public CogTreeNodeHandle(SerializationInfo info, StreamingContext context)
            {
                CogSerializationSurrogate.SetObjectData(this, info, context);
            }
            void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
            {
                CogSerializationSurrogate.GetObjectData(this, info, context);
            }
            public readonly CogTreeNode Node;
        }
        /// <summary>
        /// Returning null means no menu is shown. OnMouseUp disposes whatever is returned after
        /// showing it, so an override must build a fresh menu on each call.
        /// </summary>
        protected virtual ContextMenu GetContextMenu()
        {
            return null;
        }
        /// <summary>
        /// A tooltip with empty text.
        /// </summary>
        protected internal virtual CogTreeViewToolTip GetToolTip()
        {
            return new CogTreeViewToolTip("");
        }
        /// <summary>
        /// Accepts a link only when this node is a destination candidate and the other node is a
        /// link source, is not this node, and belongs to the same tree view. For example, a source
        /// node dragged onto itself is rejected.
        /// </summary>
        protected internal virtual bool IsCompatible(CogTreeNode other)
        {
            return IsLinkDestinationCandidate_ && other != null && other.Links != null && other != this && other.TreeView == TreeView;
        }
        protected virtual void OnShowContextMenu(ShowContextMenuEventArgs e)
        {
            if (ShowContextMenu != null)
            {
                ShowContextMenu(this, e);
            }
        }
        protected virtual void OnHideContextMenu(HideContextMenuEventArgs e)
        {
            if (HideContextMenu != null)
            {
                HideContextMenu(this, e);
            }
        }
        /// <summary>
        /// A cached value that changes only when UpdateVisibleBounds runs.
        /// </summary>
        internal Rectangle VisibleBounds
        {
            get
            {
                return _VisibleBounds;
            }
        }
        /// <summary>
        /// Uses the bounds of the outermost collapsed ancestor, because this node is drawn hidden
        /// inside it. The loop runs up to the root, so the last assignment wins. With A collapsed
        /// over B collapsed over this node, B is taken first and then A. When every ancestor is
        /// expanded, the node's own Bounds are used.
        /// </summary>
        internal void UpdateVisibleBounds()
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new MethodInvoker(UpdateVisibleBounds));
                return;
            }
            CogTreeNodeBase cogTreeNodeBase = this;
            for (CogTreeNode parent = Parent; parent != null; parent = parent.Parent)
            {
                if (!parent.IsExpanded)
                {
                    cogTreeNodeBase = parent;
                }
            }
            _VisibleBounds = cogTreeNodeBase.Bounds;
        }
        /// <summary>
        /// Link lines attach one pixel to the right of the visible bounds.
        /// </summary>
        internal int NodeLinkX
        {
            get
            {
                return _VisibleBounds.Right + 1;
            }
        }
        /// <summary>
        /// The vertical middle, using integer division. For example, top 40 and height 17 give 48.
        /// </summary>
        internal int NodeLinkY
        {
            get
            {
                return _VisibleBounds.Top + _VisibleBounds.Height / 2;
            }
        }
        /// <summary>
        /// Lists the root nodes in pre-order, followed at each step by the descendants of expanded
        /// nodes only. It is null when there is no tree view.
        /// </summary>
        private CogTreeNode[] ExposedNodes
                {
                    get
                    {
                        CogTreeView treeView_ = TreeView_;
                        if (treeView_ == null)
                        {
                            return null;
                        }
                        var arrayList = new ArrayList();
                        AddExposedNodes(treeView_.Nodes, ref arrayList);
                        return (CogTreeNode[])arrayList.ToArray(typeof(CogTreeNode));
                    }
                }
                /// <summary>
                /// A hidden node is first replaced by its nearest ancestor that is exposed. For
                /// example, with the exposed list [A, B, D] and this node a child of collapsed B,
                /// the next node is D and the previous one is A. A localized ApplicationException
                /// is thrown when no ancestor appears in the list.
                /// </summary>
                private CogTreeNode AdjacentExposedNode(bool previous)
                {
                    var arrayList = new ArrayList(ExposedNodes);
                    if (arrayList == null)
                    {
                        return null;
                    }
                    CogTreeNode cogTreeNode = this;
                    while (cogTreeNode != null && !arrayList.Contains(cogTreeNode))
                    {
                        cogTreeNode = cogTreeNode.Parent;
                    }
                    if (cogTreeNode == null)
                    {
                        throw new ApplicationException(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkNotHaveAncestor"));
                    }
                    int num = arrayList.IndexOf(cogTreeNode);
                    int num2 = previous ? (num - 1) : (num + 1);
                    // Returns null past either end of the list instead of wrapping around.
                    if (num2 < 0 || num2 == arrayList.Count)
                    {
                        return null;
                    }
                    return (CogTreeNode)arrayList[num2];
                }
        /// <summary>
        /// Depth-first: each node is added before its children, and children are visited only when
        /// the node is expanded.
        /// </summary>
        private void AddExposedNodes(CogTreeNodeCollection nodes, ref ArrayList exposedNodes)
        {
            foreach (CogTreeNode cogTreeNode in nodes)
            {
                exposedNodes.Add(cogTreeNode);
                if (cogTreeNode.IsExpanded)
                {
                    AddExposedNodes(cogTreeNode.Nodes, ref exposedNodes);
                }
            }
        }
        /// <summary>
        /// Null for nodes that cannot be link sources. Each entry is a link from this node to a
        /// destination.
        /// </summary>
        public readonly CogTreeLinks Links;
        /// <summary>
        /// The literal 4-pixel offsets used when drawing tooltips have the same value.
        /// </summary>
        protected const int toolTipPadding = 4;
        internal int VerticalX;
        internal int VerticalY1;
        internal int VerticalY2;
        internal int ExtentX;
        /// <summary>
        /// Starts at -1.
        /// </summary>
        internal int NodeListIndex = -1;
        private bool _Selected;
        /// <summary>
        /// The selected colours default to the system highlight colours.
        /// </summary>
        private Color _ForeColorSelected = SystemColors.HighlightText;
        private Color _BackColorSelected = SystemColors.Highlight;
        private Rectangle _VisibleBounds;
        /// <summary>
        /// Starts at -1 to match the StateImageIndex default.
        /// </summary>
        private int _StateImageIndex = -1;
        private object _Value;
        private readonly bool IsLinkDestinationCandidate_;
        /// <summary>
        /// Set once in the constructor and never null after it. OnLoaded, OnUnloaded, OnMouseUp and
        /// ExposedNodes use it, while other members use the base TreeView property.
        /// </summary>
        protected readonly CogTreeView TreeView_;
        private CogTreeNode SourceNode_;
        private bool _HasAnonymousLinkSource;
        private readonly CogTreeView.CogNodeAnchorConstants anchor_;
        private Image Image_;
    }

    // The links of a tree view (from a link source node to the nodes that take their input from it), which
    // CogTreeNode, CogTreeView and CogTreeViewBase use and no part held: written from those callers.

    /// <summary>Where a link is drawn: from the source node's link point to the destination's; -1 until located.</summary>
    public class CogTreeLinkLine
    {
        /// <summary>
        /// All four coordinates start at -1 and stay there until the link is laid out.
        /// </summary>
        public int startX = -1;
        public int startY = -1;
        public int endX = -1;
        public int endY = -1;
        public int Width = 1;

        /// <summary>
        /// The upper end, whichever way the line runs. For example, start 30 and end 10 give top 10
        /// and bottom 30.
        /// </summary>
        public int topY() { return Math.Min(startY, endY); }

        public int bottomY() { return Math.Max(startY, endY); }
    }

    /// <summary>One link from a source node to a destination node; a change of its look raises Changed (flag 1: redraw).</summary>
    public class CogTreeLink : Cognex.VisionPro.Implementation.CogChangedEventBase
    {
        /// <summary>
        /// The only change flag this class raises, used for both DashStyle and LineColor.
        /// </summary>
        public const long SfLook = 1;

        private System.Drawing.Drawing2D.DashStyle mDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        private Color mLineColor = Color.Black;

        /// <summary>
        /// Both ends are required and fixed for the link's lifetime.
        /// </summary>
        public CogTreeLink(CogTreeNode fromNode, CogTreeNode toNode)
        {
            if (fromNode == null) throw new ArgumentNullException(nameof(fromNode));
            if (toNode == null) throw new ArgumentNullException(nameof(toNode));
            FromNode = fromNode;
            ToNode = toNode;
        }

        public CogTreeNode FromNode { get; }

        public CogTreeNode ToNode { get; }

        /// <summary>
        /// Each link owns its own line geometry, created with the link.
        /// </summary>
        public CogTreeLinkLine Line { get; } = new CogTreeLinkLine();

        public System.Drawing.Drawing2D.DashStyle DashStyle
        {
            get { return mDashStyle; }
            // Raises SfLook only when the style actually changes.
            set { if (mDashStyle != value) { mDashStyle = value; OnChanged(SfLook); } }
        }

        public Color LineColor
        {
            get { return mLineColor; }
            // Raises SfLook only when the colour actually changes.
            set { if (mLineColor != value) { mLineColor = value; OnChanged(SfLook); } }
        }
    }

    /// <summary>The links of one source node, with the collection events the tree view follows; links are found by their destination too.</summary>
    public class CogTreeLinks : Cognex.VisionPro.Implementation.CogSerializableCollectionBase<CogTreeLink>
    {
        /// <summary>
        /// The source node. Every link created through Add(CogTreeNode) uses it as FromNode.
        /// </summary>
        private readonly CogTreeNode mOwner;

        public CogTreeLinks(CogTreeNode owner)
        {
            mOwner = owner ?? throw new ArgumentNullException(nameof(owner));
        }

        /// <summary>Links the owner to the node.</summary>
        public void Add(CogTreeNode toNode)
        {
            // Does not check for an existing link to the same node, so callers check Contains
            // first.
            Add(new CogTreeLink(mOwner, toNode));
        }

        /// <summary>The index of the link to the node, -1 when there is none.</summary>
        public int IndexOf(CogTreeNode toNode)
        {
            // A linear scan that compares ToNode by reference and returns the first match.
            for (int i = 0; i < Count; i++)
                if (this[i].ToNode == toNode) return i;
            return -1;
        }

        public bool Contains(CogTreeNode toNode)
        {
            // True when any link in the list leads to the node.
            return IndexOf(toNode) != -1;
        }

        /// <summary>Removes the link to the node; false when there is none.</summary>
        public bool Remove(CogTreeNode toNode)
        {
            // Removes only the first link to the node.
            int i = IndexOf(toNode);
            if (i == -1) return false;
            RemoveAt(i);
            return true;
        }
    }

    /// <summary>
    /// A node that stands for an object whose data bindings its links show (the tree view moves a dropped link's
    /// bindings on the subject tool); no part held it: written with the member the tree view reads.
    /// </summary>
    public class CogDataBindingNode : CogTreeNode
    {
        /// <summary>Called when the node's link source changes, to write the change into the subject's data bindings.</summary>
        public delegate void UpdateDataBindingDelegate(CogDataBindingNode node);

        /// <summary>
        /// Uses anchor None. The base chain then supplies the text "Untitled" and image index 0.
        /// </summary>
        public CogDataBindingNode(CogTreeView treeView, object subject, bool isLinkSourceCandidate, bool isLinkDestinationCandidate)
            : this(treeView, subject, isLinkSourceCandidate, isLinkDestinationCandidate, CogTreeView.CogNodeAnchorConstants.None)
        {
        }

        public CogDataBindingNode(CogTreeView treeView, object subject, bool isLinkSourceCandidate, bool isLinkDestinationCandidate, CogTreeView.CogNodeAnchorConstants anchor)
            : base(treeView, isLinkSourceCandidate, isLinkDestinationCandidate, anchor)
        {
            // Stored once and read-only after construction.
            Subject = subject;
        }

        /// <summary>The object (a tool) whose data bindings this node stands for.</summary>
        public object Subject { get; }
    }
}
