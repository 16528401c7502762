// Written for this project: no part holds the link tree view that the display's tree nodes
// (SolmetorTreeNode and its base, collection and data-binding node) and part 140's link nodes name.
// Only the members they use: a WinForms tree view whose native nodes carry SolmetorTreeNode
// proxies, the expand/collapse/label-edit/drag events routed to those proxies, the link lists and
// the node tooltips.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// The tree view's event arguments, in terms of node proxies.
    /// </summary>
    public class SolmetorTreeViewBase : TreeView
    {
        public class SolmetorTreeViewEventArgs : EventArgs
        {
            public SolmetorTreeViewEventArgs(SolmetorTreeNode node, TreeViewAction action) { Node = node; Action = action; }
            public SolmetorTreeNode Node { get; }
            public TreeViewAction Action { get; }
        }

        public class SolmetorTreeViewCancelEventArgs : System.ComponentModel.CancelEventArgs
        {
            public SolmetorTreeViewCancelEventArgs(SolmetorTreeNode node, bool cancel, TreeViewAction action) : base(cancel) { Node = node; Action = action; }
            public SolmetorTreeNode Node { get; }
            public TreeViewAction Action { get; }
        }

        public class SolmetorNodeLabelEditEventArgs : EventArgs
        {
            public SolmetorNodeLabelEditEventArgs(SolmetorTreeNode node, string label) { Node = node; Label = label; }
            public SolmetorTreeNode Node { get; }
            public string Label { get; }
            public bool CancelEdit { get; set; }
        }

        public delegate void SolmetorTreeViewEventHandler(object sender, SolmetorTreeViewEventArgs e);
        public delegate void SolmetorTreeViewCancelEventHandler(object sender, SolmetorTreeViewCancelEventArgs e);
        public delegate void SolmetorNodeLabelEditEventHandler(object sender, SolmetorNodeLabelEditEventArgs e);

        /// <summary>The proxy of a native node of this tree, or null.</summary>
        protected static SolmetorTreeNode ProxyOf(TreeNode node)
        {
            SolmetorTreeNodeBase.SolmetorInternalTreeNode internalNode = node as SolmetorTreeNodeBase.SolmetorInternalTreeNode;
            return internalNode == null ? null : internalNode.NodeProxy;
        }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The tree view of SolmetorTreeNode proxies: Nodes wraps the native root nodes, native events go
    /// to the node they concern, and ActionList records the link actions the nodes report.
    /// </summary>
    public class SolmetorTreeView : SolmetorTreeViewBase
    {
        /// <summary>Where a node stays among its siblings when nodes are inserted.</summary>
        public enum SolmetorNodeAnchorConstants
        {
            None,
            Top,
            Bottom
        }

        private readonly SolmetorTreeNodeCollection mNodes;
        private readonly List<string> mActionList = new List<string>();
        private readonly List<SolmetorTreeNode> mAnonymousSourceNodes = new List<SolmetorTreeNode>();
        private readonly List<SolmetorTreeNode> mTrackedNodes = new List<SolmetorTreeNode>();
        private readonly ToolTip mToolTip = new ToolTip();
        private SolmetorTreeNode mToolTipNode;

        public SolmetorTreeView()
        {
            mNodes = new SolmetorTreeNodeCollection(base.Nodes);
            mToolTip.OwnerDraw = true;
            ShowNodeToolTips = false;
        }

        public new SolmetorTreeNodeCollection Nodes
        {
            get { return mNodes; }
        }

        /// <summary>The link actions done or refused, oldest first.</summary>
        public List<string> ActionList
        {
            get { return mActionList; }
        }

        /// <summary>Nodes whose link source is not a node of this tree.</summary>
        public SolmetorTreeNode[] NodesWithAnonymousSource
        {
            get { return mAnonymousSourceNodes.ToArray(); }
        }

        public void RegisterNodeWithAnonymousSource(SolmetorTreeNode node)
        {
            if (!mAnonymousSourceNodes.Contains(node))
                mAnonymousSourceNodes.Add(node);
        }

        public void UnregisterNodeWithAnonymousSource(SolmetorTreeNode node)
        {
            mAnonymousSourceNodes.Remove(node);
        }

        /// <summary>Loaded nodes: their visible bounds follow scrolling and expanding.</summary>
        public void StartTracking(SolmetorTreeNode node)
        {
            if (!mTrackedNodes.Contains(node))
            {
                mTrackedNodes.Add(node);
                node.UpdateVisibleBounds();
            }
        }

        public void StopTracking(SolmetorTreeNode node)
        {
            mTrackedNodes.Remove(node);
            UnregisterNodeWithAnonymousSource(node);
        }

        public DragDropEffects DoDragDropNode(object data, DragDropEffects allowedEffects)
        {
            return DoDragDrop(data, allowedEffects);
        }

        private void UpdateTrackedBounds()
        {
            foreach (SolmetorTreeNode node in mTrackedNodes.ToArray())
                node.UpdateVisibleBounds();
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            SolmetorTreeNode node = ProxyOf(e.Node);
            if (node == null) return;
            SolmetorTreeViewCancelEventArgs args = new SolmetorTreeViewCancelEventArgs(node, e.Cancel, e.Action);
            node.OnBeforeExpand(args);
            e.Cancel = args.Cancel;
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            SolmetorTreeNode node = ProxyOf(e.Node);
            if (node != null) node.OnAfterExpand(new SolmetorTreeViewEventArgs(node, e.Action));
            UpdateTrackedBounds();
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            SolmetorTreeNode node = ProxyOf(e.Node);
            if (node == null) return;
            SolmetorTreeViewCancelEventArgs args = new SolmetorTreeViewCancelEventArgs(node, e.Cancel, e.Action);
            node.OnBeforeCollapse(args);
            e.Cancel = args.Cancel;
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            SolmetorTreeNode node = ProxyOf(e.Node);
            if (node != null) node.OnAfterCollapse(new SolmetorTreeViewEventArgs(node, e.Action));
            UpdateTrackedBounds();
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            SolmetorTreeNode node = ProxyOf(e.Node);
            if (node == null) return;
            SolmetorNodeLabelEditEventArgs args = new SolmetorNodeLabelEditEventArgs(node, e.Label);
            node.OnAfterLabelEdit(args);
            e.CancelEdit = args.CancelEdit;
        }

        private SolmetorTreeNode NodeAtClient(int x, int y)
        {
            Point p = PointToClient(new Point(x, y));
            return ProxyOf(GetNodeAt(p));
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            SolmetorTreeNode node = NodeAtClient(e.X, e.Y);
            if (node != null) node.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            SolmetorTreeNode node = NodeAtClient(e.X, e.Y);
            if (node != null)
            {
                node.OnDragDrop(e);
                Invalidate();
            }
        }

        protected override void OnNodeMouseHover(TreeNodeMouseHoverEventArgs e)
        {
            base.OnNodeMouseHover(e);
            SolmetorTreeNode node = ProxyOf(e.Node);
            if (node == null || ReferenceEquals(node, mToolTipNode)) return;
            HideNodeToolTip();
            SolmetorTreeViewToolTip tip = node.GetToolTip();
            if (tip == null || string.IsNullOrEmpty(tip.Text)) return;
            mToolTipNode = node;
            mToolTip.Tag = tip;
            mToolTip.Popup += node.OnToolTipPopup;
            mToolTip.Draw += node.OnToolTipDraw;
            mToolTip.Show(tip.Text, this, e.Node.Bounds.Right + 4, e.Node.Bounds.Top);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HideNodeToolTip();
        }

        private void HideNodeToolTip()
        {
            if (mToolTipNode == null) return;
            mToolTip.Hide(this);
            mToolTip.Popup -= mToolTipNode.OnToolTipPopup;
            mToolTip.Draw -= mToolTipNode.OnToolTipDraw;
            mToolTipNode = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) mToolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The nodes a link source feeds. Adding a node makes the owner its SourceNode; removing it
    /// clears that.
    /// </summary>
    public class SolmetorTreeLinks : Collection<SolmetorTreeNode>
    {
        public SolmetorTreeLinks(SolmetorTreeNode owner)
        {
            Owner = owner;
        }

        public SolmetorTreeNode Owner { get; }

        protected override void InsertItem(int index, SolmetorTreeNode item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (Contains(item)) return;
            base.InsertItem(index, item);
            item.SourceNode = Owner;
        }

        protected override void RemoveItem(int index)
        {
            SolmetorTreeNode item = this[index];
            base.RemoveItem(index);
            if (ReferenceEquals(item.SourceNode, Owner)) item.SourceNode = null;
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(Count - 1);
        }
    }

    /// <summary>A node's tooltip: its text, a thumbnail for images, and the drawing style.</summary>
    public class SolmetorTreeViewToolTip
    {
        public SolmetorTreeViewToolTip(string text) : this(text, SolmetorTreeViewToolTipStyleConstants.Default) { }

        public SolmetorTreeViewToolTip(string text, Image image)
        {
            Text = text;
            Image = image;
            Style = image == null ? SolmetorTreeViewToolTipStyleConstants.Default : SolmetorTreeViewToolTipStyleConstants.Image;
        }

        public SolmetorTreeViewToolTip(string text, SolmetorTreeViewToolTipStyleConstants style)
        {
            Text = text;
            Style = style;
        }

        public string Text { get; }
        public Image Image { get; }
        public SolmetorTreeViewToolTipStyleConstants Style { get; }
    }
}
