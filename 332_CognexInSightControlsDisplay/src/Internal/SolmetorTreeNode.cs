/*
 * Implements a tree node for a custom tree view that can be a link source (it then owns a
 * SolmetorTreeLinks list of destination nodes), a link destination, or both. State changes to
 * selection, colours, images and link source are reported to the base class through OnChanged with
 * one bit flag per property. The tree view drives the node through the protected internal OnXxx
 * methods, which update node state first and then call the node's own event subscribers. Expand
 * and collapse notices also go to the children's parent-level events. A Link-effect drag from a
 * source node onto a compatible destination moves the destination into the dragged source's Links.
 * Tool tip sizing and painting, context menus and exposed-node navigation are handled here too.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Cognex.InSight.Controls;
using SolmetorTreeViewCancelEventArgs = Cognex.InSight.Controls.Display.SolmetorTreeViewBase.SolmetorTreeViewCancelEventArgs;
using SolmetorTreeViewCancelEventHandler = Cognex.InSight.Controls.Display.SolmetorTreeViewBase.SolmetorTreeViewCancelEventHandler;
using SolmetorTreeViewEventArgs = Cognex.InSight.Controls.Display.SolmetorTreeViewBase.SolmetorTreeViewEventArgs;
using SolmetorTreeViewEventHandler = Cognex.InSight.Controls.Display.SolmetorTreeViewBase.SolmetorTreeViewEventHandler;
using SolmetorNodeLabelEditEventArgs = Cognex.InSight.Controls.Display.SolmetorTreeViewBase.SolmetorNodeLabelEditEventArgs;
using SolmetorNodeLabelEditEventHandler = Cognex.InSight.Controls.Display.SolmetorTreeViewBase.SolmetorNodeLabelEditEventHandler;

namespace Cognex.InSight.Controls.Display.Internal {
  public class SolmetorTreeNode : SolmetorTreeNodeBase {
    /// <summary>
    /// Non-null only when the node was constructed as a link source candidate.
    /// InitializedForUseAsLinkSource, IsCompatible, OnItemDrag and OnDragDrop all test it. The
    /// SourceNode setter and OnDragDrop add and remove destination nodes here.
    /// </summary>
    public readonly SolmetorTreeLinks Links;

    internal int VerticalX, VerticalY1, VerticalY2, ExtentX;

    private bool _Selected;
    private Rectangle _VisibleBounds;
    private object _Value;
    /// <summary>
    /// Read only by IsCompatible; when false the node accepts no link drop at all.
    /// </summary>
    private readonly bool IsLinkDestinationCandidate_;
    /// <summary>
    /// The view passed to the constructor, checked non-null there. It is used for UI-thread
    /// marshalling, tracking, context menus and building the exposed-node list.
    /// </summary>
    private readonly SolmetorTreeView TreeView_;
    private SolmetorTreeNode SourceNode_;
    /// <summary>
    /// Set to false by the SourceNode setter on every assignment, before the new source is compared
    /// with the old one.
    /// </summary>
    private bool _HasAnonymousLinkSource;

    #region Change flags access.
    /// <summary>
    /// Each following flag doubles the one before it: SfSelected 8, SfForeColorSelected 16,
    /// SfBackColorSelected 32, SfStateImageIndex 64, SfImage 128, SfSourceNode 256,
    /// SfHasAnonymousLinkSource 512, SfInitializedForUseAsLinkSource 1024.
    /// </summary>
    private const long Sf0 = 4L;

    /// <summary>
    /// Has the same value, 4, as Sf0.
    /// </summary>
    public const long SfTag = 4L;
    public const long SfSelected = Sf0 << 1;
    public const long SfForeColorSelected = SfSelected << 1;
    public const long SfBackColorSelected = SfForeColorSelected << 1;
    public const long SfStateImageIndex = SfBackColorSelected << 1;
    public const long SfImage = SfStateImageIndex << 1;
    public const long SfSourceNode = SfImage << 1;
    public const long SfHasAnonymousLinkSource = SfSourceNode << 1;
    public const long SfInitializedForUseAsLinkSource = SfHasAnonymousLinkSource << 1;

    /// <summary>
    /// Value 2048, the first bit left free for derived classes, which shift from it to get their
    /// own flags. It hides the base class's SfNextSf of the same name.
    /// </summary>
    protected new const long SfNextSf = SfInitializedForUseAsLinkSource << 1;
    #endregion

    [Serializable()]
    private sealed class SolmetorTreeNodeHandle : ISerializable {
      public readonly SolmetorTreeNode Node;

      public SolmetorTreeNodeHandle(SolmetorTreeNode node) {
        Node = node;
      }

      #region ISerializable implementation.
      /// <summary>
      /// A handle rebuilt through this constructor has Node null, and GetNodeFromDataObject then
      /// returns null for it.
      /// </summary>
      public SolmetorTreeNodeHandle(SerializationInfo info, StreamingContext context) {
      }

      void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
      }
      #endregion
    }

    /// <summary>
    /// Pixels of space on each side of tool tip text and image, so each padded dimension grows by
    /// 8.
    /// </summary>
    protected const int toolTipPadding = 4;

    public delegate void SolmetorNodeSelectCancelEventHandler(object sender, SolmetorNodeSelectCancelEventArgs e);

    public delegate void SolmetorNodeSelectEventHandler(object sender, SolmetorNodeSelectEventArgs e);

    private SolmetorTreeViewCancelEventHandler _BeforeExpand, _BeforeParentExpand;
    private SolmetorTreeViewEventHandler _AfterExpand, _AfterParentExpand;
    private SolmetorTreeViewCancelEventHandler _BeforeCollapse, _BeforeParentCollapse;
    private SolmetorTreeViewEventHandler _AfterCollapse, _AfterParentCollapse;
    private SolmetorNodeLabelEditEventHandler _AfterLabelEdit;
    private SolmetorNodeSelectCancelEventHandler _BeforeSelect;
    private SolmetorNodeSelectEventHandler _AfterSelect;
    private EventHandler _Click;
    private EventHandler _DoubleClick;
    private MouseEventHandler _MouseDown;
    private MouseEventHandler _MouseUp;
    private KeyEventHandler _KeyDown;
    private KeyPressEventHandler _KeyPress;
    private KeyEventHandler _KeyUp;
    private DragEventHandler _DragEnter;
    private EventHandler _DragLeave;
    private DragEventHandler _DragOver;
    private DragEventHandler _DragDrop;
    private ItemDragEventHandler _ItemDrag;
    private GiveFeedbackEventHandler _GiveFeedback;
    private EventHandler _ImageChanging;
    private EventHandler _ImageChanged;
    private ShowContextMenuEventHandler _ShowContextMenu;
    private HideContextMenuEventHandler _HideContextMenu;

    /// <summary>
    /// Uses anchor None and, through the next constructor, the text "Untitled" with image indexes 0
    /// and 0.
    /// </summary>
    public SolmetorTreeNode(SolmetorTreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate) : this(treeView, isLinkSourceCandidate, isLinkDestinationCandidate, SolmetorTreeView.SolmetorNodeAnchorConstants.None) {
    }

    public SolmetorTreeNode(SolmetorTreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate,
                       SolmetorTreeView.SolmetorNodeAnchorConstants anchor) :
      this(treeView, isLinkSourceCandidate, isLinkDestinationCandidate, anchor, "Untitled", 0, 0) {
    }

    internal int NodeListIndex = -1;

    private readonly SolmetorTreeView.SolmetorNodeAnchorConstants anchor_;
    private System.Drawing.Color _ForeColorSelected = System.Drawing.SystemColors.HighlightText;
    private System.Drawing.Color _BackColorSelected = System.Drawing.SystemColors.Highlight;
    /// <summary>
    /// Starts at -1. The setter raises SfStateImageIndex only when the value actually changes.
    /// </summary>
    private int _StateImageIndex = -1;

    public SolmetorTreeNode(SolmetorTreeView treeView, bool isLinkSourceCandidate, bool isLinkDestinationCandidate,
                       SolmetorTreeView.SolmetorNodeAnchorConstants anchor, string text, int imageIndex,
                       int selectedImageIndex) :
      base(treeView, text, imageIndex, selectedImageIndex) {
      // The base constructor has already received treeView by the time this check runs.
      if (treeView == null) {
        throw new ArgumentNullException("treeView", "SolmetorTreeView cannot be null");
      }

      TreeView_ = treeView;

      // Only source candidates get a Links list; that decides InitializedForUseAsLinkSource and
      // whether other nodes can link to this one.
      if (isLinkSourceCandidate) {
        Links = new SolmetorTreeLinks(this);
      } else {
        Links = null;
      }

      IsLinkDestinationCandidate_ = isLinkDestinationCandidate;

      anchor_ = anchor;
    }

    #region Event declarations
    /// <summary>
    /// Each event stores its handlers in a private delegate field, so the matching OnXxx method can
    /// test it for null and call it directly. Only handlers subscribed on this node are called.
    /// </summary>
    public event SolmetorTreeViewCancelEventHandler BeforeExpand {
      add { _BeforeExpand += value; }
      remove { _BeforeExpand -= value; }
    }

    /// <summary>
    /// Raised on each child by the parent's OnBeforeExpand, with the parent's own event args.
    /// </summary>
    public event SolmetorTreeViewCancelEventHandler BeforeParentExpand {
      add { _BeforeParentExpand += value; }
      remove { _BeforeParentExpand -= value; }
    }

    public event SolmetorTreeViewEventHandler AfterExpand {
      add { _AfterExpand += value; }
      remove { _AfterExpand -= value; }
    }

    public event SolmetorTreeViewEventHandler AfterParentExpand {
      add { _AfterParentExpand += value; }
      remove { _AfterParentExpand -= value; }
    }

    public event SolmetorTreeViewCancelEventHandler BeforeCollapse {
      add { _BeforeCollapse += value; }
      remove { _BeforeCollapse -= value; }
    }

    public event SolmetorTreeViewCancelEventHandler BeforeParentCollapse {
      add { _BeforeParentCollapse += value; }
      remove { _BeforeParentCollapse -= value; }
    }

    public event SolmetorTreeViewEventHandler AfterCollapse {
      add { _AfterCollapse += value; }
      remove { _AfterCollapse -= value; }
    }

    public event SolmetorTreeViewEventHandler AfterParentCollapse {
      add { _AfterParentCollapse += value; }
      remove { _AfterParentCollapse -= value; }
    }

    public event SolmetorNodeLabelEditEventHandler AfterLabelEdit {
      add { _AfterLabelEdit += value; }
      remove { _AfterLabelEdit -= value; }
    }

    public event SolmetorNodeSelectCancelEventHandler BeforeSelect {
      add { _BeforeSelect += value; }
      remove { _BeforeSelect -= value; }
    }

    public event SolmetorNodeSelectEventHandler AfterSelect {
      add { _AfterSelect += value; }
      remove { _AfterSelect -= value; }
    }

    public event EventHandler Click {
      add { _Click += value; }
      remove { _Click -= value; }
    }

    public event EventHandler DoubleClick {
      add { _DoubleClick += value; }
      remove { _DoubleClick -= value; }
    }

    public event MouseEventHandler MouseDown {
      add { _MouseDown += value; }
      remove { _MouseDown -= value; }
    }

    public event MouseEventHandler MouseUp {
      add { _MouseUp += value; }
      remove { _MouseUp -= value; }
    }

    public event KeyEventHandler KeyDown {
      add { _KeyDown += value; }
      remove { _KeyDown -= value; }
    }

    public event KeyPressEventHandler KeyPress {
      add { _KeyPress += value; }
      remove { _KeyPress -= value; }
    }

    public event KeyEventHandler KeyUp {
      add { _KeyUp += value; }
      remove { _KeyUp -= value; }
    }

    public event DragEventHandler DragEnter {
      add { _DragEnter += value; }
      remove { _DragEnter -= value; }
    }

    public event EventHandler DragLeave {
      add { _DragLeave += value; }
      remove { _DragLeave -= value; }
    }

    public event DragEventHandler DragOver {
      add { _DragOver += value; }
      remove { _DragOver -= value; }
    }

    public event DragEventHandler DragDrop {
      add { _DragDrop += value; }
      remove { _DragDrop -= value; }
    }

    public event ItemDragEventHandler ItemDrag {
      add { _ItemDrag += value; }
      remove { _ItemDrag -= value; }
    }

    public event GiveFeedbackEventHandler GiveFeedback {
      add { _GiveFeedback += value; }
      remove { _GiveFeedback -= value; }
    }

    public event EventHandler ImageChanging {
      add { _ImageChanging += value; }
      remove { _ImageChanging -= value; }
    }

    public event EventHandler ImageChanged {
      add { _ImageChanged += value; }
      remove { _ImageChanged -= value; }
    }

    public event ShowContextMenuEventHandler ShowContextMenu {
      add { _ShowContextMenu += value; }
      remove { _ShowContextMenu -= value; }
    }

    public event HideContextMenuEventHandler HideContextMenu {
      add { _HideContextMenu += value; }
      remove { _HideContextMenu -= value; }
    }
    #endregion

    #region Public class methods
    /// <summary>
    /// ShiftDown and CtrlDown are taken from Control.ModifierKeys when OnMouseDown builds the args.
    /// </summary>
    public class SolmetorNodeSelectEventArgs : EventArgs {
      public readonly SolmetorTreeNode Node;
      public readonly bool ShiftDown;
      public readonly bool CtrlDown;

      public SolmetorNodeSelectEventArgs(SolmetorTreeNode node, bool shiftDown, bool ctrlDown) {
        Node = node;
        ShiftDown = shiftDown;
        CtrlDown = ctrlDown;
      }
    }

    public class SolmetorNodeSelectCancelEventArgs : SolmetorNodeSelectEventArgs {
      /// <summary>
      /// A BeforeSelect handler sets this to true to leave Selected unchanged and to skip
      /// AfterSelect.
      /// </summary>
      public bool Cancel;

      public SolmetorNodeSelectCancelEventArgs(SolmetorTreeNode node, bool shiftDown, bool ctrlDown) :
        base(node, shiftDown, ctrlDown) {
      }
    }

    /// <summary>
    /// Carries the ContextMenu that OnMouseUp is about to show or has just shown.
    /// </summary>
    public class ContextMenuEventArgs : EventArgs {
      public readonly ContextMenu ContextMenu;

      public ContextMenuEventArgs(ContextMenu cm) {
        ContextMenu = cm;
      }
    }

    public delegate void ShowContextMenuEventHandler(object sender, ShowContextMenuEventArgs e);

    public delegate void HideContextMenuEventHandler(object sender, HideContextMenuEventArgs e);

    public class ShowContextMenuEventArgs : ContextMenuEventArgs {
      public ShowContextMenuEventArgs(ContextMenu cm) : base(cm) {
      }
    }

    public class HideContextMenuEventArgs : ContextMenuEventArgs {
      public HideContextMenuEventArgs(ContextMenu cm) : base(cm) {
      }
    }

    /// <summary>
    /// Free payload for callers; setting it raises no change flag.
    /// </summary>
    public virtual object Value {
      get { return _Value; }
      set { _Value = value; }
    }

    public SolmetorTreeNode SourceNode {
      get { return SourceNode_; }

      set {
        // Runs before the comparison, so even assigning the current source again clears the
        // anonymous-source state.
        HasAnonymousLinkSource = false;
        var oldSourceNode = SourceNode_;
        var newSourceNode = value;
        // Compares by reference. An equal source raises no SfSourceNode flag and leaves both Links
        // lists untouched.
        if (!ReferenceEquals(newSourceNode, oldSourceNode)) {
          SourceNode_ = newSourceNode;
          OnChanged(SfSourceNode);

          // Removes this node from the old source's Links so that list stops naming it. A source
          // without Links is skipped.
          if (oldSourceNode != null && oldSourceNode.Links != null) {
            int indexOrg = oldSourceNode.Links.IndexOf(this);
            if (indexOrg != -1) {
              oldSourceNode.Links.Remove(oldSourceNode.Links[indexOrg]);
            }
          }
          // The Contains test prevents a duplicate entry. A new source with no Links is still
          // stored in SourceNode_, but no list records this node.
          if (newSourceNode != null && newSourceNode.Links != null && !newSourceNode.Links.Contains(this)) {
            newSourceNode.Links.Add(this);
          }
        }
      }
    }

    /// <summary>
    /// The tree view registers and unregisters nodes with this flag. Because the setter acts only
    /// on a real change, the view sees each transition once, and each transition raises
    /// SfHasAnonymousLinkSource.
    /// </summary>
    public bool HasAnonymousLinkSource {
      get { return _HasAnonymousLinkSource; }
      set {
        if (_HasAnonymousLinkSource != value) {
          _HasAnonymousLinkSource = value;
          OnChanged(SfHasAnonymousLinkSource);
          if (TreeView != null) {
            if (_HasAnonymousLinkSource) {
              TreeView.RegisterNodeWithAnonymousSource(this);
            } else {
              TreeView.UnregisterNodeWithAnonymousSource(this);
            }
          }
        }
      }
    }

    /// <summary>
    /// True exactly when the node was constructed with isLinkSourceCandidate, since Links is
    /// readonly.
    /// </summary>
    public virtual bool InitializedForUseAsLinkSource {
      get { return Links != null; }
    }

    [System.ComponentModel.DefaultValue(SolmetorTreeView.SolmetorNodeAnchorConstants.None)]
    public SolmetorTreeView.SolmetorNodeAnchorConstants Anchor {
      get { return anchor_; }
    }

    private Image Image_;
    /// <summary>
    /// Unlike the other setters, this one always raises ImageChanging, SfImage and ImageChanged,
    /// even when the same image is assigned again.
    /// </summary>
    public virtual System.Drawing.Image Image {
      get { return Image_; }
      set {
        OnImageChanging(new System.EventArgs());
        Image_ = value;
        OnChanged(SfImage);
        OnImageChanged(new System.EventArgs());
      }
    }

    /// <summary>
    /// Root nodes get the view's top-level collection; a root node with no view gets null.
    /// </summary>
    public SolmetorTreeNodeCollection SiblingNodes {
      get {
        if (Parent == null) {
          return (TreeView == null) ? null : TreeView.Nodes;
        } else {
          return Parent.Nodes;
        }
      }
    }

    /// <summary>
    /// Only this node's flag changes; other nodes keep their Selected state, so several nodes may
    /// be selected at once.
    /// </summary>
    public bool Selected {
      get {
        return _Selected;
      }

      set {
        if (value != _Selected) {
          _Selected = value;
          OnChanged(SfSelected);
        }
      }
    }

    public int StateImageIndex {
      get {
        return _StateImageIndex;
      }
      set {
        if (value != _StateImageIndex) {
          _StateImageIndex = value;
          OnChanged(SfStateImageIndex);
        }
      }
    }

    public System.Drawing.Color ForeColorSelected {
      get {
        return _ForeColorSelected;
      }
      set {
        if (value != _ForeColorSelected) {
          _ForeColorSelected = value;
          OnChanged(SfForeColorSelected);
        }
      }
    }

    public System.Drawing.Color BackColorSelected {
      get {
        return _BackColorSelected;
      }

      set {
        if (value != _BackColorSelected) {
          _BackColorSelected = value;
          OnChanged(SfBackColorSelected);
        }
      }
    }

    /// <summary>
    /// Both neighbour properties step through the exposed-node list built by AdjacentExposedNode,
    /// in depth-first order.
    /// </summary>
    public SolmetorTreeNode PrevExposedNode {
      get { return AdjacentExposedNode(true); }
    }

    public SolmetorTreeNode NextExposedNode {
      get { return AdjacentExposedNode(false); }
    }

    /// <summary>
    /// Returns 0 for a point inside Bounds and otherwise the rounded distance to the nearest edge
    /// or corner. Example: with Bounds from (10,10) to (20,20) and the point (23,24), xDist is 3
    /// and yDist is 4, so the result is sqrt(25) = 5.
    /// </summary>
    public int GetDistanceTo(int x, int y) {
      Rectangle r = Bounds;

      int xDist = 0;
      if (x < r.Left) {
        xDist = r.Left - x;
      } else if (x > r.Right) {
        xDist = x - r.Right;
      }

      int yDist = 0;
      if (y < r.Top) {
        yDist = r.Top - y;
      } else if (y > r.Bottom) {
        yDist = y - r.Bottom;
      }

      return (int) System.Math.Round(System.Math.Sqrt(xDist * xDist + yDist * yDist));
    }

    /// <summary>
    /// The drag itself runs through the view's DoDragDropNode. Calling this on a node with no view
    /// throws.
    /// </summary>
    public DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects) {
      SolmetorTreeView treeView = TreeView;
      if (treeView != null) {
        return treeView.DoDragDropNode(data, allowedEffects);
      } else {
        throw new InvalidOperationException("Cannot call DoDragDrop unless node is part of a TreeView.");
      }
    }
    #endregion

    #region Protected methods
    /// <summary>
    /// Includes this node itself when it is selected, in sibling collection order.
    /// </summary>
    protected System.Collections.ArrayList SelectedSiblingNodes {
      get {
        System.Collections.ArrayList selectedSiblings = new System.Collections.ArrayList();
        SolmetorTreeNodeCollection siblings = SiblingNodes;
        foreach (SolmetorTreeNode node in siblings) {
          if (node.Selected) {
            selectedSiblings.Add(node);
          }
        }
        return selectedSiblings;
      }
    }
    #endregion

    #region Protected event methods
    protected internal virtual void OnLoading() {
    }

    /// <summary>
    /// When called off the UI thread, it re-invokes itself there through Invoke and returns, so
    /// StartTracking always runs on the view's thread.
    /// </summary>
    protected internal virtual void OnLoaded() {
      if (TreeView_.InvokeRequired) {
        TreeView_.Invoke(new MethodInvoker(OnLoaded));
        return;
      }
      TreeView_.StartTracking(this);
    }

    protected internal virtual void OnUnloading() {
    }

    /// <summary>
    /// Marshalled the same way as OnLoaded. After tracking stops, the node's destination list is
    /// emptied.
    /// </summary>
    protected internal virtual void OnUnloaded() {
      if (TreeView_.InvokeRequired) {
        TreeView_.Invoke(new MethodInvoker(OnUnloaded));
        return;
      }
      TreeView_.StopTracking(this);
      if (Links != null) {
        Links.Clear();
      }
    }

    /// <summary>
    /// Every child first gets its BeforeParentExpand, then this node's own handlers run. All of
    /// them receive the same args instance, so anything a child handler sets is seen by later
    /// handlers. The three methods below follow the same order.
    /// </summary>
    protected internal virtual void OnBeforeExpand(SolmetorTreeViewCancelEventArgs e) {
      foreach (SolmetorTreeNode child in Nodes) {
        child.OnBeforeParentExpand(e);
      }

      if (_BeforeExpand != null) {
        _BeforeExpand(this, e);
      }
    }

    protected internal virtual void OnBeforeParentExpand(SolmetorTreeViewCancelEventArgs e) {
      if (_BeforeParentExpand != null) {
        _BeforeParentExpand(this, e);
      }
    }

    protected internal virtual void OnAfterExpand(SolmetorTreeViewEventArgs e) {
      foreach (SolmetorTreeNode child in Nodes) {
        child.OnAfterParentExpand(e);
      }

      if (_AfterExpand != null) {
        _AfterExpand(this, e);
      }
    }

    protected internal virtual void OnAfterParentExpand(SolmetorTreeViewEventArgs e) {
      if (_AfterParentExpand != null) {
        _AfterParentExpand(this, e);
      }
    }

    protected internal virtual void OnBeforeCollapse(SolmetorTreeViewCancelEventArgs e) {
      foreach (SolmetorTreeNode child in Nodes) {
        child.OnBeforeParentCollapse(e);
      }

      if (_BeforeCollapse != null) {
        _BeforeCollapse(this, e);
      }
    }

    protected internal virtual void OnBeforeParentCollapse(SolmetorTreeViewCancelEventArgs e) {
      if (_BeforeParentCollapse != null) {
        _BeforeParentCollapse(this, e);
      }
    }

    protected internal virtual void OnAfterCollapse(SolmetorTreeViewEventArgs e) {
      foreach (SolmetorTreeNode child in Nodes) {
        child.OnAfterParentCollapse(e);
      }

      if (_AfterCollapse != null) {
        _AfterCollapse(this, e);
      }
    }

    protected internal virtual void OnAfterParentCollapse(SolmetorTreeViewEventArgs e) {
      if (_AfterParentCollapse != null) {
        _AfterParentCollapse(this, e);
      }
    }

    protected virtual void OnBeforeSelect(SolmetorNodeSelectCancelEventArgs e) {
      if (_BeforeSelect != null) {
        _BeforeSelect(this, e);
      }
    }

    protected virtual void OnAfterSelect(SolmetorNodeSelectEventArgs e) {
      if (_AfterSelect != null) {
        _AfterSelect(this, e);
      }
    }

    protected internal virtual void OnClick(EventArgs e) {
      if (_Click != null) {
        _Click(this, e);
      }
    }

    protected internal virtual void OnDoubleClick(EventArgs e) {
      if (_DoubleClick != null) {
        _DoubleClick(this, e);
      }
    }

    /// <summary>
    /// A right click on a node that is already selected skips selection, so the menu opened on
    /// mouse-up applies to the current selection. Any other button, or a right click on an
    /// unselected node, goes through BeforeSelect, the update and AfterSelect.
    /// </summary>
    protected internal virtual void OnMouseDown(MouseEventArgs e) {
      if (e.Button != MouseButtons.Right || !Selected) {
        SolmetorNodeSelectCancelEventArgs selectArgs = new SolmetorNodeSelectCancelEventArgs
          (this,
          (Control.ModifierKeys & Keys.Shift) == Keys.Shift,
          (Control.ModifierKeys & Keys.Control) == Keys.Control);
        OnBeforeSelect(selectArgs);
        if (!selectArgs.Cancel) {
          // Ctrl toggles the node, so Ctrl-clicking a selected node deselects it. Without Ctrl the
          // node is only set to selected.
          if (selectArgs.CtrlDown) {
            Selected = !Selected;
          } else {
            Selected = true;
          }
          OnAfterSelect(selectArgs);
        }
      }
      // MouseDown subscribers run after the selection step, even when BeforeSelect cancelled it.
      if (_MouseDown != null) {
        _MouseDown(this, e);
      }
    }

    /// <summary>
    /// MouseUp subscribers run first; only then does a right button open a menu at the click point.
    /// </summary>
    protected internal virtual void OnMouseUp(MouseEventArgs e) {
      if (_MouseUp != null) {
        _MouseUp(this, e);
      }

      if (e.Button == MouseButtons.Right && TreeView_ != null) {
        ContextMenu cm = GetContextMenu();
        ContextMenuStrip cms = null;

        // With no ContextMenu, the node falls back to a ContextMenuStrip. The strip is assigned to
        // the view only around Show, and this path raises neither ShowContextMenu nor
        // HideContextMenu.
        if (cm == null) {
          cms = GetContextMenuStrip();
          if (cms != null) {
            TreeView_.ContextMenuStrip = cms;
            cms.Show(TreeView_, new Point(e.X, e.Y));
            TreeView_.ContextMenuStrip = null;
          }
          return;
        }

        // ShowContextMenu handlers run before the menu appears, and HideContextMenu handlers run
        // after Show returns. The view's ContextMenu is then reset to null.
        OnShowContextMenu(new ShowContextMenuEventArgs(cm));

        if (cm != null) {
          TreeView_.ContextMenu = cm;
          cm.Show(TreeView_, new Point(e.X, e.Y));
        }

        OnHideContextMenu(new HideContextMenuEventArgs(cm));
        TreeView_.ContextMenu = null;
      }
    }

    /// <summary>
    /// Sizes the tip as padded text plus, for the Image style, a padded image to its left. Example:
    /// text measured at 100x14 becomes 108x22; a 16x16 image becomes 24x24; the result is 24+108 =
    /// 132 wide and max(24,22) = 24 high.
    /// </summary>
    protected internal virtual void OnToolTipPopup(object sender, PopupEventArgs e) {
      if (TreeView == null) {
        return;
      }
      SolmetorTreeViewToolTip tag = (SolmetorTreeViewToolTip) ((ToolTip)sender).Tag;

      System.Drawing.Size overallToolTipSize;
      using (Graphics graphics = Graphics.FromHwnd(e.AssociatedWindow.Handle)) {
        overallToolTipSize = graphics.MeasureString(tag.Text, SystemFonts.DefaultFont).ToSize();
      }
      System.Drawing.Size imageSizeWithPadding = new Size(0, 0);
      System.Drawing.Size textSizeWithPadding = new Size(0, 0);

      overallToolTipSize = new System.Drawing.Size(overallToolTipSize.Width + toolTipPadding * 2,
                                   overallToolTipSize.Height + toolTipPadding * 2);

      if (tag.Style == SolmetorTreeViewToolTipStyleConstants.Image && tag.Image != null) {
        int imageWidthWithPadding = toolTipPadding * 2 + tag.Image.Width;
        int imageHeightWithPadding = toolTipPadding * 2 + tag.Image.Height;
        imageSizeWithPadding = new Size(imageWidthWithPadding, imageHeightWithPadding);
      }

      textSizeWithPadding = new Size(imageSizeWithPadding.Width + overallToolTipSize.Width,
                                     Math.Max(imageSizeWithPadding.Height, overallToolTipSize.Height));
      e.ToolTipSize = new Size(textSizeWithPadding.Width, textSizeWithPadding.Height);
    }

    /// <summary>
    /// Painting has to match OnToolTipPopup's sizing: every style starts text 4 pixels in from the
    /// top left, and the Image style shifts it right past the padded image.
    /// </summary>
    protected internal virtual void OnToolTipDraw(object sender, DrawToolTipEventArgs e) {
      if (TreeView == null) {
        return;
      }

      SolmetorTreeViewToolTip tag = (SolmetorTreeViewToolTip) ((ToolTip)sender).Tag;

      // Fills the tip with MistyRose and draws a dashed dark red border and dark red text.
      if (tag.Style == SolmetorTreeViewToolTipStyleConstants.RedDashed) {
        Brush tipBackgroundBrush = new SolidBrush(Color.MistyRose);
        e.Graphics.FillRectangle(tipBackgroundBrush, e.Bounds);
        tipBackgroundBrush.Dispose();
        ControlPaint.DrawBorder(e.Graphics, e.Bounds, Color.DarkRed, ButtonBorderStyle.Dashed);

        Brush textBrushBlue = new SolidBrush(Color.DarkRed);
        e.Graphics.DrawString(e.ToolTipText, SystemFonts.DefaultFont, textBrushBlue, new PointF(e.Bounds.X + toolTipPadding, e.Bounds.Y + toolTipPadding), StringFormat.GenericDefault);
        textBrushBlue.Dispose();
      } else if (tag.Style == SolmetorTreeViewToolTipStyleConstants.Image && tag.Image != null) {
        // The image sits at the padded corner. Text starts at X + 12 + image width, for example X
        // + 28 for a 16-pixel image, which is the 24-pixel padded image slot plus the text's own
        // 4-pixel padding.
        int imagePosX = e.Bounds.X + toolTipPadding;
        int imagePosY = e.Bounds.Y + toolTipPadding;
        int imageWidth = tag.Image.Width;
        int imageHeight = tag.Image.Height;
        Rectangle imageRect = new Rectangle(imagePosX, imagePosY, imageWidth, imageHeight);

        Brush tipBackgroundBrush = new SolidBrush(((ToolTip)sender).BackColor);
        e.Graphics.FillRectangle(tipBackgroundBrush, e.Bounds);
        tipBackgroundBrush.Dispose();
        ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.WindowFrame, ButtonBorderStyle.Solid);

        e.Graphics.DrawImage(tag.Image, imageRect);

        Brush textBrush = new SolidBrush(((ToolTip)sender).ForeColor);
        e.Graphics.DrawString(e.ToolTipText, SystemFonts.DefaultFont, textBrush, new PointF(e.Bounds.X + toolTipPadding * 3 + tag.Image.Width, e.Bounds.Y + toolTipPadding), StringFormat.GenericDefault);
        textBrush.Dispose();
      } else {
        Brush tipBackgroundBrush = new SolidBrush(((ToolTip)sender).BackColor);
        e.Graphics.FillRectangle(tipBackgroundBrush, e.Bounds);
        tipBackgroundBrush.Dispose();
        ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.WindowFrame, ButtonBorderStyle.Solid);

        Brush textBrush = new SolidBrush(((ToolTip)sender).ForeColor);
        e.Graphics.DrawString(e.ToolTipText, SystemFonts.DefaultFont, textBrush, new PointF(e.Bounds.X + toolTipPadding, e.Bounds.Y + toolTipPadding), StringFormat.GenericDefault);
        textBrush.Dispose();
      }
    }

    protected internal virtual void OnKeyDown(KeyEventArgs e) {
      if (_KeyDown != null) {
        _KeyDown(this, e);
      }
    }

    protected internal virtual void OnKeyPress(KeyPressEventArgs e) {
      if (_KeyPress != null) {
        _KeyPress(this, e);
      }
    }

    protected internal virtual void OnKeyUp(KeyEventArgs e) {
      if (_KeyUp != null) {
        _KeyUp(this, e);
      }
    }

    protected virtual void OnImageChanging(EventArgs e) {
      if (_ImageChanging != null) {
        _ImageChanging(this, e);
      }
    }

    protected virtual void OnImageChanged(EventArgs e) {
      if (_ImageChanged != null) {
        _ImageChanged(this, e);
      }
    }

    protected internal virtual void OnAfterLabelEdit(SolmetorNodeLabelEditEventArgs e) {
      if (_AfterLabelEdit != null) {
        _AfterLabelEdit(this, e);
      }
    }

    /// <summary>
    /// The node itself is looked for first and a SolmetorTreeNodeHandle second. The result is null when
    /// the data holds neither.
    /// </summary>
    protected virtual SolmetorTreeNode GetNodeFromDataObject(IDataObject dataObject) {
      SolmetorTreeNode dropNode = (SolmetorTreeNode) dataObject.GetData(typeof (SolmetorTreeNode));
      if (dropNode == null) {
        // OnItemDrag places a SolmetorTreeNodeHandle in the drag data, so drags started by this
        // class are resolved by this branch.
        SolmetorTreeNodeHandle nodeHandle = (SolmetorTreeNodeHandle) dataObject.GetData(typeof (SolmetorTreeNodeHandle));
        if (nodeHandle != null) {
          dropNode = nodeHandle.Node;
        }
      }

      return dropNode;
    }

    /// <summary>
    /// Adds Link to the effect only when the source allows Link and the dragged node passes
    /// IsCompatible. Other effect bits are never cleared, and DragEnter subscribers run afterwards
    /// and can still change the effect.
    /// </summary>
    protected internal virtual void OnDragEnter(DragEventArgs e) {
      if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link)) {
        SolmetorTreeNode dropNode = GetNodeFromDataObject(e.Data);
        if (IsCompatible(dropNode)) {
          e.Effect |= DragDropEffects.Link;
        }
      }

      if (_DragEnter != null) {
        _DragEnter(this, e);
      }
    }

    protected internal virtual void OnDragLeave(EventArgs e) {
      if (_DragLeave != null) {
        _DragLeave(this, e);
      }
    }

    protected internal virtual void OnDragOver(DragEventArgs e) {
      if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link)) {
        SolmetorTreeNode dropNode = GetNodeFromDataObject(e.Data);
        if (IsCompatible(dropNode)) {
          e.Effect |= DragDropEffects.Link;
        }
      }

      if (_DragOver != null) {
        _DragOver(this, e);
      }
    }

    /// <summary>
    /// Moves this destination from its current source's Links into the dropped node's Links. Only
    /// the Links collections change here; SourceNode_ itself is not assigned in this method.
    /// </summary>
    protected internal virtual void OnDragDrop(DragEventArgs e) {
		if (IsEffectSet(e.AllowedEffect, DragDropEffects.Link))
		{
			var dropNode = GetNodeFromDataObject(e.Data);
			if (IsCompatible(dropNode) && dropNode.Links != null)
			{
				if ((SourceNode_ != null))
				{
					// An ApplicationException is thrown when the current source has no Links or
					// does not list this node, that is, when the two sides disagree about the
					// link.
					if (SourceNode_.Links == null || !SourceNode_.Links.Contains(this))
					{
						throw new ApplicationException();
					}
					else
					{
						SourceNode_.Links.Remove(this);
					}
        }
        dropNode.Links.Add(this);
        e.Effect |= DragDropEffects.Link;
      }
    }

      if (_DragDrop != null) {
        _DragDrop(this, e);
      }
    }

    /// <summary>
    /// Only nodes with Links start a Link drag. e.Item is cast to SolmetorTreeNode and wrapped in a
    /// handle, and the handle is passed to the view's drag method.
    /// </summary>
    protected internal virtual void OnItemDrag(ItemDragEventArgs e) {
      if (Links != null) {
        DoDragDrop(new SolmetorTreeNodeHandle((SolmetorTreeNode) e.Item), DragDropEffects.Link);
      }

      if (_ItemDrag != null) {
        _ItemDrag(this, e);
      }
    }

    protected virtual void OnGiveFeedback(GiveFeedbackEventArgs e) {
      if (_GiveFeedback != null) {
        _GiveFeedback(this, e);
      }
    }

    protected virtual ContextMenu GetContextMenu() {
      return null;
    }

    protected virtual ContextMenuStrip GetContextMenuStrip()
    {
      return null;
    }

    protected internal virtual SolmetorTreeViewToolTip GetToolTip() {
      return new SolmetorTreeViewToolTip("");
    }

    /// <summary>
    /// True only when this node accepts links, the other node is a source with Links, the two are
    /// different nodes, and both share the same view. Dragging a node onto itself therefore gives
    /// false.
    /// </summary>
    protected internal virtual bool IsCompatible(SolmetorTreeNode other) {
      return IsLinkDestinationCandidate_ && other != null && other.Links != null && !ReferenceEquals(other, this) && ReferenceEquals(other.TreeView, TreeView);
    }

    protected virtual void OnShowContextMenu(ShowContextMenuEventArgs e) {
      if (_ShowContextMenu != null) {
        _ShowContextMenu(this, e);
      }
    }

    protected virtual void OnHideContextMenu(HideContextMenuEventArgs e) {
      if (_HideContextMenu != null) {
        _HideContextMenu(this, e);
      }
    }
    #endregion

    #region Internal methods
    internal Rectangle VisibleBounds {
      get { return _VisibleBounds; }
    }

    /// <summary>
    /// The loop walks up to the root and keeps the last collapsed ancestor it meets, which is the
    /// outermost one. Example: for A (collapsed) over B (collapsed) over this node, B is picked and
    /// then replaced by A, so A's bounds are stored. If all ancestors are expanded, the node's own
    /// bounds are used.
    /// </summary>
    internal void UpdateVisibleBounds() {
      if (TreeView != null && TreeView.InvokeRequired) {
        TreeView.Invoke(new MethodInvoker(UpdateVisibleBounds));
        return;
      }
      SolmetorTreeNodeBase visibleParent = this;
      for (SolmetorTreeNode ancestor = Parent; ancestor != null; ancestor = ancestor.Parent) {
        if (!ancestor.IsExpanded) {
          visibleParent = ancestor;
        }
      }
      _VisibleBounds = visibleParent.Bounds;
    }

    /// <summary>
    /// The link attachment point is 4 pixels right of the visible bounds.
    /// </summary>
    internal int NodeLinkX {
      get {
        return _VisibleBounds.Right + 4;
      }
    }

    /// <summary>
    /// Vertical centre of the visible bounds; for a top of 20 and a height of 16 it is 28.
    /// </summary>
    internal int NodeLinkY {
      get {
        return _VisibleBounds.Top + _VisibleBounds.Height / 2;
      }
    }
    #endregion

    #region Private helper methods
    /// <summary>
    /// Lists the nodes reachable through expanded parents, in depth-first pre-order. Every root
    /// node is listed, and children of collapsed nodes are left out.
    /// </summary>
    private SolmetorTreeNode[] ExposedNodes {
      get {
        SolmetorTreeView treeView = TreeView_;
        if (treeView == null) {
          return null;
        }
        ArrayList exposedNodes = new ArrayList();
        AddExposedNodes(treeView.Nodes, ref exposedNodes);
        return (SolmetorTreeNode[]) exposedNodes.ToArray(typeof(SolmetorTreeNode));
      }
    }

    /// <summary>
    /// A node hidden under a collapsed ancestor uses its nearest exposed ancestor as its position.
    /// Example: for the list [A, B, C] and a child of collapsed B, the previous node is A and the
    /// next is C. Stepping past either end returns null; finding no exposed ancestor throws.
    /// </summary>
    private SolmetorTreeNode AdjacentExposedNode(bool previous) {
      ArrayList exposedNodes = new ArrayList(ExposedNodes);
      if (exposedNodes == null) {
        return null;
      }

      SolmetorTreeNode visibleParent = this;
      while (visibleParent != null && !exposedNodes.Contains(visibleParent)) {
        visibleParent = visibleParent.Parent;
      }
      if (visibleParent == null) {
        throw new ApplicationException("NotHaveAncestor");
      }

      int visibleParentIndex = exposedNodes.IndexOf(visibleParent);
      int visibleNeighborIndex = previous ? visibleParentIndex - 1 : visibleParentIndex + 1;
      if (visibleNeighborIndex < 0 || visibleNeighborIndex == exposedNodes.Count) {
        return null;
      }
      return (SolmetorTreeNode) exposedNodes[visibleNeighborIndex];
    }

    /// <summary>
    /// Recurses only into expanded children, which keeps the list in display order.
    /// </summary>
    private void AddExposedNodes(SolmetorTreeNodeCollection nodes, ref ArrayList exposedNodes) {
      foreach (SolmetorTreeNode child in nodes) {
        exposedNodes.Add(child);
        if (child.IsExpanded) {
          AddExposedNodes(child.Nodes, ref exposedNodes);
        }
      }
    }

    /// <summary>
    /// True only when every bit of effectFlag is set. Example: Link|Copy tested for Link gives
    /// true; Copy alone gives false.
    /// </summary>
    private static bool IsEffectSet(DragDropEffects effectsSet, DragDropEffects effectFlag) {
      return (effectsSet & effectFlag) == effectFlag;
    }
    #endregion
  }
}
