// Stands in for the commercial WinForms control suite Telerik.WinControls: the tree view, built on TreeView
// and TreeNode; a RadTreeNode is a TreeNode that holds RadTreeNodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public class RadTreeNode : TreeNode
    {
        Image image;
        public RadTreeNode() { Nodes = new RadTreeNodeCollection(base.Nodes); }
        public RadTreeNode(string text) : this() { Text = text; }
        public RadTreeNode(string text, bool expanded) : this(text) { Expanded = expanded; }
        public RadTreeNode(string text, Image image) : this(text) { Image = image; }

        public new RadTreeNodeCollection Nodes { get; }
        public new RadTreeNode Parent => base.Parent as RadTreeNode;
        public new RadTreeView TreeView => base.TreeView as RadTreeView;
        public object Value { get; set; }
        public object DataBoundItem { get; set; }
        public bool Expanded { get => IsExpanded; set { if (value) Expand(); else Collapse(); } }
        public bool Selected { get => IsSelected; set { if (value && TreeView != null) TreeView.SelectedNode = this; } }
        public bool Current => IsSelected;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public new RadTreeNode NextNode => base.NextNode as RadTreeNode;
        public new RadTreeNode PrevNode => base.PrevNode as RadTreeNode;
        public RadTreeNode NextVisibleNode => base.NextVisibleNode as RadTreeNode;
        public RadTreeNode PrevVisibleNode => base.PrevVisibleNode as RadTreeNode;
        public RadTreeNode FirstNode => base.FirstNode as RadTreeNode;
        public RadTreeNode LastNode => base.LastNode as RadTreeNode;
        public Font Font { get => NodeFont; set => NodeFont = value; }
        public ToggleState CheckState { get => Checked ? ToggleState.On : ToggleState.Off; set => Checked = value == ToggleState.On; }
        public Image Image { get => image; set { image = value; TreeView?.ShowImage(this); } }
        internal void ShowImages() { TreeView?.ShowImage(this); foreach (RadTreeNode n in Nodes) n.ShowImages(); }
    }

    /// <summary>The child nodes of a node or tree: the TreeNodeCollection beneath, seen as RadTreeNodes.</summary>
    public class RadTreeNodeCollection : IList<RadTreeNode>
    {
        readonly TreeNodeCollection nodes;
        internal RadTreeNodeCollection(TreeNodeCollection nodes) { this.nodes = nodes; }

        public int Count => nodes.Count;
        public bool IsReadOnly => false;
        public RadTreeNode this[int index] { get => (RadTreeNode)nodes[index]; set { nodes.RemoveAt(index); Insert(index, value); } }
        public RadTreeNode this[string name] => nodes[name] as RadTreeNode;
        public RadTreeNode Add(string text) { var n = new RadTreeNode(text); Add(n); return n; }
        public RadTreeNode Add(string key, string text, int imageIndex) { var n = new RadTreeNode(text) { Name = key, ImageIndex = imageIndex }; Add(n); return n; }
        public void Add(RadTreeNode node) { nodes.Add(node); node.ShowImages(); }
        public void AddRange(IEnumerable<RadTreeNode> items) { foreach (var n in items) Add(n); }
        public void AddRange(params RadTreeNode[] items) { foreach (var n in items) Add(n); }
        public void Insert(int index, RadTreeNode node) { nodes.Insert(index, node); node.ShowImages(); }
        public bool Remove(RadTreeNode node) { if (!nodes.Contains(node)) return false; nodes.Remove(node); return true; }
        public void RemoveAt(int index) => nodes.RemoveAt(index);
        public void Clear() => nodes.Clear();
        public bool Contains(RadTreeNode node) => nodes.Contains(node);
        public int IndexOf(RadTreeNode node) => nodes.IndexOf(node);
        public void CopyTo(RadTreeNode[] array, int index) => nodes.CopyTo(array, index);
        public IEnumerator<RadTreeNode> GetEnumerator() { foreach (TreeNode n in nodes) yield return (RadTreeNode)n; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RadTreeViewEventArgs : EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node) { Node = node; }
        public RadTreeViewEventArgs(RadTreeNode node, RadTreeViewAction action) : this(node) { Action = action; }
        public RadTreeNode Node { get; }
        public RadTreeViewAction Action { get; }
    }
    public class RadTreeViewCancelEventArgs : CancelEventArgs
    {
        public RadTreeViewCancelEventArgs(RadTreeNode node) { Node = node; }
        public RadTreeViewCancelEventArgs(RadTreeNode node, RadTreeViewAction action) : this(node) { Action = action; }
        public RadTreeNode Node { get; }
        public RadTreeViewAction Action { get; }
    }
    public enum TreeNodeEditMode { Text, Value, ValueAndText, EditProgrammatically }

    public class TreeViewScroller
    {
        readonly TreeView tree;
        internal TreeViewScroller(TreeView tree) { this.tree = tree; }
        /// <summary>The nodes from the top, in the order they show.</summary>
        public TreeTraverser Traverser => traverser ?? (traverser = new TreeTraverser(tree));
        TreeTraverser traverser;
        public void ScrollToItem(RadTreeNode node) => node?.EnsureVisible();
        public void UpdateScrollRange() => tree.Invalidate();
        public bool AsynchronousScrolling { get; set; }
        TreeViewScrollBar scrollbar;
        /// <summary>The tree's vertical scroll bar; a large step scrolls by a page of nodes.</summary>
        public RadScrollBarElement Scrollbar => scrollbar ?? (scrollbar = new TreeViewScrollBar(tree));
    }

    class TreeViewScrollBar : RadScrollBarElement
    {
        readonly TreeView tree;
        public TreeViewScrollBar(TreeView tree) { this.tree = tree; }
        void Scroll(int nodes)
        {
            var top = tree.TopNode;
            if (top == null) return;
            for (int i = 0; i < Math.Abs(nodes); i++) { var next = nodes > 0 ? top.NextVisibleNode : top.PrevVisibleNode; if (next == null) break; top = next; }
            tree.TopNode = top;
        }
        int Page => Math.Max(1, tree.VisibleCount);
        public override void PerformLargeDecrement(int count) => Scroll(-Page * count);
        public override void PerformLargeIncrement(int count) => Scroll(Page * count);
        public override void PerformSmallDecrement(int count) => Scroll(-count);
        public override void PerformSmallIncrement(int count) => Scroll(count);
    }

    public enum RadTreeViewAction { Unknown, ByKeyboard, ByMouse, Collapse, Expand }

    public class TreeNodeCheckedEventArgs : RadTreeViewEventArgs
    {
        public TreeNodeCheckedEventArgs(RadTreeNode node) : base(node) { }
    }
    public delegate void TreeNodeCheckedEventHandler(object sender, TreeNodeCheckedEventArgs e);

    public class TreeNodeValueChangingEventArgs : CancelEventArgs
    {
        public TreeNodeValueChangingEventArgs(RadTreeNode node, object newValue, object oldValue) { Node = node; NewValue = newValue; OldValue = oldValue; }
        public RadTreeNode Node { get; }
        public object NewValue { get; set; }
        public object OldValue { get; }
    }
    public delegate void TreeNodeValueChangingEventHandler(object sender, TreeNodeValueChangingEventArgs e);

    public class TreeNodeEditingEventArgs : RadTreeViewCancelEventArgs
    {
        public TreeNodeEditingEventArgs(RadTreeNode node) : base(node) { }
    }
    public delegate void TreeNodeEditingEventHandler(object sender, TreeNodeEditingEventArgs e);

    /// <summary>A tree: a TreeView whose nodes are RadTreeNodes.</summary>
    public partial class RadTreeView : TreeView
    {
        public delegate void RadTreeViewEventHandler(object sender, RadTreeViewEventArgs e);
        public delegate void RadTreeViewCancelEventHandler(object sender, RadTreeViewCancelEventArgs e);
        public delegate void TreeViewEventHandler(object sender, RadTreeViewEventArgs e);

        public RadTreeView()
        {
            Nodes = new RadTreeNodeCollection(base.Nodes);
            TreeViewElement = CreateTreeViewElement();
        }

        public event RadTreeViewCancelEventHandler NodeCheckedChanging;
        public event TreeNodeFormattingEventHandler NodeFormatting;
        public event EventHandler<CreateTreeNodeElementEventArgs> CreateNodeElement;
        public event EventHandler<TreeViewContextMenuOpeningEventArgs> ContextMenuOpening;
        public bool TriStateMode { get; set; }
        public int TreeIndent { get => Indent; set => Indent = value; }
        public object Filter { get; set; }
        public System.Collections.ObjectModel.ReadOnlyCollection<RadTreeNode> SelectedNodes => new System.Collections.ObjectModel.ReadOnlyCollection<RadTreeNode>(SelectedNode != null ? new List<RadTreeNode> { SelectedNode } : new List<RadTreeNode>());
        public RadTreeNode[] FindNodes(string text) => FindAll(Nodes, n => n.Text == text).ToArray();
        public RadTreeNode[] FindNodes(Predicate<RadTreeNode> match) => FindAll(Nodes, match).ToArray();
        static IEnumerable<RadTreeNode> FindAll(RadTreeNodeCollection nodes, Predicate<RadTreeNode> match)
        {
            foreach (var n in nodes) { if (match(n)) yield return n; foreach (var c in FindAll(n.Nodes, match)) yield return c; }
        }
        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            var args = new RadTreeViewCancelEventArgs(e.Node as RadTreeNode);
            NodeCheckedChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        public event RadTreeViewEventHandler SelectedNodeChanged;
        public event RadTreeViewCancelEventHandler SelectedNodeChanging;
        public event TreeViewEventHandler NodeExpandedChanged;
        public event RadTreeViewCancelEventHandler NodeExpandedChanging;
        public event TreeNodeCheckedEventHandler NodeCheckedChanged;
        public event TreeNodeValueChangingEventHandler ValueChanging;
        public event TreeNodeEditingEventHandler Editing;
        public new event TreeViewEventHandler NodeMouseClick;
        public new event TreeViewEventHandler NodeMouseDoubleClick;
        public new event TreeViewEventHandler NodeMouseHover;

        public new RadTreeNodeCollection Nodes { get; }
        public new RadTreeNode SelectedNode { get => base.SelectedNode as RadTreeNode; set => base.SelectedNode = value; }
        public RadTreeViewElement TreeViewElement { get; }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public bool AllowEdit { get => LabelEdit; set => LabelEdit = value; }
        public int SpacingBetweenNodes { get; set; }
        public bool ShowExpandCollapse { get => ShowPlusMinus; set => ShowPlusMinus = value; }
        public RadElement GetChildAt(int index) => index == 0 ? TreeViewElement : null;
        public RadTreeNode GetNodeByName(string name)
        {
            var found = base.Nodes.Find(name, true);
            return found.Length > 0 ? found[0] as RadTreeNode : null;
        }
        public RadTreeNode GetNodeAt(int x, int y) => base.GetNodeAt(x, y) as RadTreeNode;
        public new RadTreeNode GetNodeAt(Point pt) => base.GetNodeAt(pt) as RadTreeNode;
        public void BeginEdit() => SelectedNode?.BeginEdit();
        public void CallOnKeyDown(KeyEventArgs e) => OnKeyDown(e);

        readonly Dictionary<Image, string> imageKeys = new Dictionary<Image, string>();
        internal void ShowImage(RadTreeNode node)
        {
            if (node.Image == null) return;
            if (ImageList == null) ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            if (!imageKeys.TryGetValue(node.Image, out var key))
            {
                key = "i" + imageKeys.Count;
                imageKeys[node.Image] = key;
                ImageList.Images.Add(key, node.Image);
            }
            node.ImageKey = node.SelectedImageKey = key;
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            var args = new RadTreeViewCancelEventArgs(e.Node as RadTreeNode);
            SelectedNodeChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            TreeViewElement.OnSelectedNodeChanged(new RadTreeViewEventArgs(e.Node as RadTreeNode));
            SelectedNodeChanged?.Invoke(this, new RadTreeViewEventArgs(e.Node as RadTreeNode));
        }
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            var args = new RadTreeViewCancelEventArgs(e.Node as RadTreeNode);
            NodeExpandedChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            var args = new RadTreeViewCancelEventArgs(e.Node as RadTreeNode);
            NodeExpandedChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
        protected override void OnAfterExpand(TreeViewEventArgs e) { base.OnAfterExpand(e); NodeExpandedChanged?.Invoke(this, new RadTreeViewEventArgs(e.Node as RadTreeNode)); }
        protected override void OnAfterCollapse(TreeViewEventArgs e) { base.OnAfterCollapse(e); NodeExpandedChanged?.Invoke(this, new RadTreeViewEventArgs(e.Node as RadTreeNode)); }
        protected override void OnAfterCheck(TreeViewEventArgs e) { base.OnAfterCheck(e); NodeCheckedChanged?.Invoke(this, new TreeNodeCheckedEventArgs(e.Node as RadTreeNode)); }
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e) { base.OnNodeMouseClick(e); NodeMouseClick?.Invoke(this, new RadTreeViewEventArgs(e.Node as RadTreeNode)); }
        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e) { base.OnNodeMouseDoubleClick(e); NodeMouseDoubleClick?.Invoke(this, new RadTreeViewEventArgs(e.Node as RadTreeNode)); }
        protected override void OnNodeMouseHover(TreeNodeMouseHoverEventArgs e)
        {
            base.OnNodeMouseHover(e);
            NodeMouseHover?.Invoke(this, new RadTreeViewEventArgs(e.Node as RadTreeNode));
            if (ToolTipTextNeeded == null || !ShowNodeToolTips) return;
            var args = new ToolTipTextNeededEventArgs(e.Node.ToolTipText);
            ToolTipTextNeeded(this, args);
            e.Node.ToolTipText = args.ToolTipText;
        }
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
            var args = new TreeNodeEditingEventArgs(e.Node as RadTreeNode);
            Editing?.Invoke(this, args);
            e.CancelEdit = args.Cancel;
            IsEditing = !e.CancelEdit;
        }
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            IsEditing = false;
            if (e.Label != null)
            {
                var args = new TreeNodeValueChangingEventArgs(e.Node as RadTreeNode, e.Label, e.Node.Text);
                ValueChanging?.Invoke(this, args);
                e.CancelEdit = args.Cancel;
            }
            Edited?.Invoke(this, new TreeNodeEditedEventArgs(e.Node as RadTreeNode, e.Label == null || e.CancelEdit));
        }
    }

    /// <summary>The tree's element: finding, scrolling and editing act on the TreeView.</summary>
    public class RadTreeViewElement : LightVisualElement
    {
        readonly RadTreeView tree;
        public RadTreeViewElement() { }
        public RadTreeViewElement(RadTreeView tree) { this.tree = tree; Scroller = new TreeViewScroller(tree); }
        public TreeViewScroller Scroller { get; }
        /// <summary>Raised when an element for a node is made; the TreeView draws its nodes itself, so the stand-in makes none.</summary>
        public event EventHandler<CreateTreeNodeElementEventArgs> CreateNodeElement;
        public RadTreeNodeCollection Nodes => tree?.Nodes;
        public TreeNodeEditMode EditMode { get; set; }
        public RadTreeNode GetNodeAt(Point location) => tree?.GetNodeAt(location);
        public RadTreeNode GetNodeAt(int x, int y) => tree?.GetNodeAt(x, y);
        /// <summary>The element that shows the node (made on demand; the TreeView draws the node).</summary>
        public TreeNodeElement GetElement(RadTreeNode node) => node == null ? null : new TreeNodeElement { Data = node, Bounds = node.Bounds };
        public void ScrollTo(RadTreeNode node) => node?.EnsureVisible();
        /// <summary>Scrolls the tree by delta visible nodes.</summary>
        public void ScrollTo(int delta)
        {
            var top = tree?.TopNode;
            if (top == null) return;
            for (int i = 0; i < Math.Abs(delta); i++) { var next = delta > 0 ? top.NextVisibleNode : top.PrevVisibleNode; if (next == null) break; top = next; }
            tree.TopNode = top;
        }
        public void EnsureNodeVisible(RadTreeNode node) => node?.EnsureVisible();
        public void Update(UpdateActions updateAction) => tree?.Invalidate();
        public void BeginEdit() => tree?.SelectedNode?.BeginEdit();
        public void CancelEdit() => tree?.SelectedNode?.EndEdit(true);
        public bool EndEdit() { tree?.SelectedNode?.EndEdit(false); return true; }
        protected internal virtual void OnSelectedNodeChanged(RadTreeViewEventArgs args) { }
        public enum UpdateActions { Reset, Resume, ExpandedChanged, ItemAdded, ItemRemoved, ItemMoved, ItemEdited, SortChanged, StateChanged }
        public int NodeSpacing { get; set; }
    }
}
