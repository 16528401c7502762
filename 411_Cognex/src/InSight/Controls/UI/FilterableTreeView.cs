using System;
using System.Windows.Forms;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A tree view whose filtering can be suspended while its nodes change (the IFilterableTreeView
    /// no part held; written from the job view's tool palette, which shows its tools and snippets in two).
    /// The tree itself fills the control and is reached through TreeControl.
    /// </summary>
    public class FilterableTreeView : UserControl, IFilterableTreeView
    {
        private readonly RadTreeView mTree = new RadTreeView();
        private readonly FilterableTreeNodeCollection mNodes;

        public FilterableTreeView()
        {
            mTree.Dock = DockStyle.Fill;
            mTree.ItemDrag += (sender, e) => NodesDragged?.Invoke(this, EventArgs.Empty);
            mTree.DoubleClick += (sender, e) => TreeDoubleClick?.Invoke(this, e);
            mTree.HelpRequested += (sender, e) => TreeHelpRequested?.Invoke(this, e);
            Controls.Add(mTree);
            mNodes = new FilterableTreeNodeCollection(this);
        }

        /// <summary>The tree inside the control.</summary>
        public RadTreeView TreeControl => mTree;

        /// <summary>The nodes; clearing them suspends the filter for the whole clear.</summary>
        public IFilterableTreeNodeCollection Nodes => mNodes;

        RadTreeNodeCollection IFilterableTreeView.Nodes => mTree.Nodes;

        /// <summary>The filter is taken off the tree until the returned object is disposed.</summary>
        public IDisposable SuspendFilter()
        {
            return new FilterSuspension(mTree);
        }

        public RadTreeNode SelectedNode
        {
            get => mTree.SelectedNode;
            set => mTree.SelectedNode = value;
        }

        public ImageList ImageList
        {
            get => mTree.ImageList;
            set => mTree.ImageList = value;
        }

        public int ImageIndex
        {
            get => mTree.ImageIndex;
            set => mTree.ImageIndex = value;
        }

        public int ItemHeight
        {
            get => mTree.ItemHeight;
            set => mTree.ItemHeight = value;
        }

        public bool HideSelection
        {
            get => mTree.HideSelection;
            set => mTree.HideSelection = value;
        }

        public int SpacingBetweenNodes
        {
            get => mTree.SpacingBetweenNodes;
            set => mTree.SpacingBetweenNodes = value;
        }

        /// <summary>Raised when the user starts dragging a node of the tree.</summary>
        public event EventHandler NodesDragged;

        public event EventHandler TreeDoubleClick;

        public event HelpEventHandler TreeHelpRequested;

        public event RadTreeView.RadTreeViewEventHandler SelectedNodeChanged
        {
            add => mTree.SelectedNodeChanged += value;
            remove => mTree.SelectedNodeChanged -= value;
        }

        public event RadTreeView.TreeViewEventHandler NodeExpandedChanged
        {
            add => mTree.NodeExpandedChanged += value;
            remove => mTree.NodeExpandedChanged -= value;
        }

        /// <summary>
        /// Shows the text as the tool tip of the tree; with toNodes, each node (at every level) gets
        /// it as its own tip too.
        /// </summary>
        public void ApplyToolTip(System.Windows.Forms.ToolTip toolTip, string text, bool toNodes)
        {
            toolTip.SetToolTip(mTree, text);
            if (toNodes)
            {
                ApplyToNodes(mTree.Nodes, text);
            }
        }

        private static void ApplyToNodes(RadTreeNodeCollection nodes, string text)
        {
            foreach (RadTreeNode node in nodes)
            {
                node.ToolTipText = text;
                ApplyToNodes(node.Nodes, text);
            }
        }

        private sealed class FilterSuspension : IDisposable
        {
            private readonly RadTreeView mTree;
            private readonly object mFilter;

            public FilterSuspension(RadTreeView tree)
            {
                mTree = tree;
                mFilter = tree.Filter;
                tree.Filter = null;
            }

            public void Dispose()
            {
                mTree.Filter = mFilter;
            }
        }
    }
}
