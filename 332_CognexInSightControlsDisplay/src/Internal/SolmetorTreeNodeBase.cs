using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using WfView = System.Windows.Forms;
using WfTreeView = System.Windows.Forms.TreeView;
using WfTreeViewAction = System.Windows.Forms.TreeViewAction;
using WfTreeNode = System.Windows.Forms.TreeNode;
using WfTreeNodeCollection = System.Windows.Forms.TreeNodeCollection;

using Cognex.InSight.Controls.Display.Internal.Implementation;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Proxy around a native tree node. The proxy owns the SolmetorInternalTreeNode that is actually
    /// inserted into the native control, and the child collection that wraps that node's Nodes.
    /// </summary>
    public class SolmetorTreeNodeBase : ISolmetorChangedEvent
    {
        public SolmetorTreeNodeBase(SolmetorTreeView treeView)
        {
            if (treeView == null)
                throw new ArgumentNullException("treeView");

            // The internal node keeps a back-reference to this proxy, so the wrapping collections
            // can map native nodes back to proxies.
            _node = new SolmetorInternalTreeNode(this);
            _nodes = new SolmetorTreeNodeCollection(_node.Nodes);

            _treeView = treeView;
        }

        public SolmetorTreeNodeBase(SolmetorTreeView treeView, string text, int imageIndex, int selectedImageIndex)
        {
            if (treeView == null)
                throw new ArgumentNullException("treeView");

            _node = new SolmetorInternalTreeNode(this, text, imageIndex, selectedImageIndex);
            _nodes = new SolmetorTreeNodeCollection(_node.Nodes);

            _treeView = treeView;
        }

        public virtual void Dispose()
        {
        }

        #region Properties

        public SolmetorTreeNodeCollection Nodes
        {
            get { return _nodes; }
        }

        /// <summary>
        /// The view that the node resides within. Null if no view is associated with this node.
        /// </summary>
		public SolmetorTreeView TreeView
        {
            // Returns the stored view only while the native node is attached to a control. A
            // detached node reports null even though the view was set in the constructor.
            get
            {
                if (_node.TreeView == null)
                    return null;
                else
                    return _treeView;
            }
        }

        public string Text
        {
            get
            {
                return _node.Text;
            }
            set
            {
                _node.Text = value;
            }
        }

        public int ImageIndex
        {
            get
            {
                return _node.ImageIndex;
            }
            set
            {
                _node.ImageIndex = value;
            }
        }

        public int SelectedImageIndex
        {
            get
            {
                return _node.SelectedImageIndex;
            }
            set
            {
                _node.SelectedImageIndex = value;
            }
        }

        /// <summary>
        /// The zero-based index of this node.
        /// </summary>
		public int Index
        {
            get
            {
                return _node.Index;
            }
        }

        /// <summary>
        /// The parent node, if present; otherwise null.
        /// </summary>
        public SolmetorTreeNode Parent
        {
            get
            {
                WfTreeNode realParent = _node.Parent;
                if (realParent != null)
                {
                    // Every native node in this tree is assumed to be a SolmetorInternalTreeNode. Any
                    // other node type makes the cast null, and the NodeProxy access throws.
                    SolmetorInternalTreeNode solmetorParent = realParent as SolmetorInternalTreeNode;
                    return solmetorParent.NodeProxy;
                }

                return null;
            }
        }

        /// <summary>
        /// The bounds rectangle for this node.
        /// </summary>
        /// <remarks>
        /// The Rectangle returned is relative to the whole client drawing area of the TreeView control. The value will be Rectangle.Empty if the node is not currently visible.
        /// </remarks>
        public Rectangle Bounds
        {
            get
            {
                return _node.Bounds;
            }
        }

        /// <summary>
        /// Indicates whether node is visible in treeview.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _node.IsVisible;
            }
        }

        /// <summary>
        /// True only when every ancestor is expanded. A root node is always exposed.
        /// </summary>
        public bool IsExposed
        {
            get
            {
                SolmetorTreeNode node = Parent;
                while (node != null)
                {
                    if (!node.IsExpanded)
                    {
                        return false;
                    }
                    node = node.Parent;
                }
                return true;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _node.IsExpanded;
            }
        }

        public SolmetorTreeNode PrevNode
        {
            get
            {
                WfTreeNode realNode = _node.PrevNode;
                if (realNode != null)
                {
                    SolmetorInternalTreeNode solmetorNode = realNode as SolmetorInternalTreeNode;
                    return solmetorNode.NodeProxy;
                }

                return null;
            }
        }

        public SolmetorTreeNode NextNode
        {
            get
            {
                WfTreeNode realNode = _node.NextNode;
                if (realNode != null)
                {
                    SolmetorInternalTreeNode solmetorNode = realNode as SolmetorInternalTreeNode;
                    return solmetorNode.NodeProxy;
                }

                return null;
            }
        }

        public SolmetorTreeNode PrevVisibleNode
        {
            get
            {
                WfTreeNode realNode = _node.PrevVisibleNode;
                if (realNode != null)
                {
                    SolmetorInternalTreeNode solmetorNode = realNode as SolmetorInternalTreeNode;
                    return solmetorNode.NodeProxy;
                }

                return null;
            }
        }

        public SolmetorTreeNode NextVisibleNode
        {
            get
            {
                WfTreeNode realNode = _node.NextVisibleNode;
                if (realNode != null)
                {
                    SolmetorInternalTreeNode solmetorNode = realNode as SolmetorInternalTreeNode;
                    return solmetorNode.NodeProxy;
                }

                return null;
            }
        }

        #endregion

        #region maintain changed event for certain properties

        public Color ForeColor
        {
            get
            {
                return _node.ForeColor;
            }
            set
            {
                // Changed is raised only when the value actually differs, so setting the same
                // color again raises no event.
                if (value != _node.ForeColor)
                {
                    _node.ForeColor = value;
                    OnChanged(SfForeColor);
                }
            }
        }

        public Color BackColor
        {
            get
            {
                return _node.BackColor;
            }
            set
            {
                if (value != _node.BackColor)
                {
                    _node.BackColor = value;
                    OnChanged(SfBackColor);
                }
            }
        }

        #endregion

        #region Public Methods

        public void BeginEdit()
        {
            // The call is re-dispatched synchronously onto the control's thread. A detached node
            // has no TreeView, so it calls the native node directly.
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new WfView.MethodInvoker(BeginEdit));
                return;
            }

            _node.BeginEdit();
        }

        public void EndEdit(bool cancel)
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                // Invoke needs a delegate that matches the bool parameter, which is why
                // BoolHandler is used here.
                TreeView.Invoke(new BoolHandler(EndEdit), new object[] { cancel });
                return;
            }

            _node.EndEdit(cancel);
        }

        public void EnsureVisible()
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new WfView.MethodInvoker(EnsureVisible));
                return;
            }

            _node.EnsureVisible();
        }

        public void ExpandAll()
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new WfView.MethodInvoker(ExpandAll));
                return;
            }

            _node.ExpandAll();
        }

        public void Collapse()
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new WfView.MethodInvoker(Collapse));
                return;
            }

            _node.Collapse();
        }

        /// <summary>
        /// Removes this node from its parent node or tree view.
        /// </summary>
        public void Remove()
        {
            _node.Remove();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Inserts the native node without any clamping or events. Callers in SolmetorTreeNodeCollection
        /// apply both before calling this.
        /// </summary>
        internal void InsertInNodesCollection(int index, WfTreeNodeCollection realNodes)
        {
            realNodes.Insert(index, _node);
        }

        internal WfTreeView RealView
        {
            get
            {
                return _node.TreeView;
            }
        }

        #endregion

        public event SolmetorChangedEventHandler Changed
        {
            add
            {
                _ChangedEvent.Changed += value;
            }
            remove
            {
                _ChangedEvent.Changed -= value;
            }
        }

        public void SuspendChangedEvent()
        {
            _ChangedEvent.SuspendChangedEvent();
        }

        /// <summary> Resume the changed event and raise it if it was raised while it was suspended.
        /// </summary>
        public void ResumeAndRaiseChangedEvent()
        {
            _ChangedEvent.ResumeAndRaiseChangedEvent(this);
        }

        [Browsable(false)]
        public int ChangedEventSuspended
        {
            get
            {
                return _ChangedEvent.ChangedEventSuspended;
            }
        }

        /// <summary>
        /// Get set of state flags that describe changes made to this object.
        /// </summary>
        /// <value>Collection of state flags.</value>
        public StateFlagsCollection StateFlags
        {
            get
            {
                return _ChangedEvent.StateFlags;
            }
        }

        protected virtual void OnChanged(long stateFlags)
        {
            _ChangedEvent.OnChanged(this, stateFlags);
        }

        #region State Flag Constants
        /// <summary>
        /// The flags are bit positions. Derived classes start their own flags at SfNextSf, which is
        /// bit 2, so they do not collide with the color flags.
        /// </summary>
        private const long sf0 = 1 << 0;

        public const long SfForeColor = sf0;
        public const long SfBackColor = sf0 << 1;

        protected const long SfNextSf = sf0 << 2;
        #endregion

        #region Internal Implementation
        /// <summary>
        /// Actual instance that is inserted into a node collection created by the native control.
        /// </summary>
        internal class SolmetorInternalTreeNode : WfTreeNode
        {
            public SolmetorInternalTreeNode(SolmetorTreeNodeBase nodeProxy)
                : base()
            {
                _nodeProxy = nodeProxy;
            }

            public SolmetorInternalTreeNode(SolmetorTreeNodeBase nodeProxy, string text, int imageIndex, int selectedImageIndex)
                : base(text, imageIndex, selectedImageIndex)
            {
                _nodeProxy = nodeProxy;
            }

            public SolmetorTreeNode NodeProxy
            {
                get
                {
                    // The cast throws if the proxy is a SolmetorTreeNodeBase that is not a SolmetorTreeNode.
                    return (SolmetorTreeNode)_nodeProxy;
                }
            }

            /// <summary>
            /// Instance which we pretend to be.
            /// </summary>
            private readonly SolmetorTreeNodeBase _nodeProxy;
        }

        readonly private SolmetorTreeNodeBase.SolmetorInternalTreeNode _node;
        readonly private SolmetorTreeNodeCollection _nodes;
        readonly private SolmetorTreeView _treeView;
        #endregion

        delegate void BoolHandler(bool cancel);

        [NonSerialized] private SolmetorChangedEventImpl _ChangedEvent = new SolmetorChangedEventImpl();
    }
}
