namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// Base class for TreeNode class implementation which encapsulates a real .NET 1.1
    /// <see cref="System.Windows.Forms.TreeNode"/> object.
    ///
    /// <para>
    /// Because System.Windows.Forms.TreeNode cannot be subclassed, TreeNode simply encapsulates it.
    /// </para>
    /// </summary>
    public class TreeNodeBase : MivaNix.IChangedEvent, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Wrapped WinForms node that keeps a back-reference to its owning proxy, so navigation
        /// results from the real tree can be mapped back to wrapper objects.
        /// </summary>
        internal class InternalTreeNode : System.Windows.Forms.TreeNode
        {
            public InternalTreeNode(TreeNodeBase nodeProxy)
                : base()
            {
                _nodeProxy = nodeProxy;
            }

            public InternalTreeNode(TreeNodeBase nodeProxy, string text, int imageIndex, int selectedImageIndex)
                : base(text, imageIndex, selectedImageIndex)
            {
                _nodeProxy = nodeProxy;
            }

            /// <summary>
            /// The cast succeeds only when the proxy is actually a TreeNode; a bare TreeNodeBase
            /// would throw InvalidCastException here.
            /// </summary>
            public TreeNode NodeProxy
            {
                get
                {
                    return (TreeNode)_nodeProxy;
                }
            }

            private readonly TreeNodeBase _nodeProxy;
        }

        #region Methods

        /// <summary>
        /// Initializes a new instance of the TreeNodeBase class.
        ///
        /// </summary>
        public TreeNodeBase(TreeView treeView)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView");
            }

            // The real node is created before Nodes so the child collection can wrap this node's
            // own WinForms Nodes list.
            _node = new InternalTreeNode(this);
            Nodes = new TreeNodeCollection(_node.Nodes);
            // The view is kept separately because TreeView only returns it while the real node is
            // attached to a WinForms tree.
            _treeView = treeView;
        }

        /// <summary>
        /// Initializes a new instance of the TreeNodeBase class.
        ///
        /// </summary>
        public TreeNodeBase(TreeView treeView, string text, int imageIndex, int selectedImageIndex)
        {
            if (treeView == null)
            {
                throw new ArgumentNullException("treeView");
            }

            _node = new InternalTreeNode(this, text, imageIndex, selectedImageIndex);
            Nodes = new TreeNodeCollection(_node.Nodes);
            _treeView = treeView;
        }

        /// <summary>
        /// Free unmanaged resources, dereference managed objects, call base.Dispose.
        ///
        /// </summary>
        public virtual void Dispose()
        {
            // nothing for now
        }

        #endregion Methods

        #region PublicProperties

        /// <summary>
        /// Gets or sets the background Color.
        ///
        /// </summary>
        public Color BackColor
        {
            get
            {
                return _node.BackColor;
            }

            set
            {
                // Equal colours are ignored, so Changed fires only on a real change and setting
                // the same value repeatedly causes no repaint.
                if (value != _node.BackColor)
                {
                    _node.BackColor = value;
                    // The state bit reaches observers so they can tell a background change from a
                    // foreground change.
                    OnChanged(SfBackColor);
                }
            }
        }

        /// <summary>
        /// Gets the bounding rectangle of this node in device coordinates.
        ///
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return _node.Bounds;
            }
        }

        /// <summary>
        /// Gets or sets the foreground color of a node.
        ///
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return _node.ForeColor;
            }

            set
            {
                // Same rule as BackColor: unchanged values raise no Changed event.
                if (value != _node.ForeColor)
                {
                    _node.ForeColor = value;
                    OnChanged(SfForeColor);
                }
            }
        }

        /// <summary>
        /// Gets an interop representation that you can use to pass this
        /// object to native code.
        /// </summary>
        public IInteropHandle Handle
        {
            get
            {
                // A fresh empty handle is returned on every read; no native peer is linked to this
                // node.
                return new Cognex.VisionProUI.Implementation.Internal.EmptyInteropHandle();
            }
        }

        /// <summary>
        /// Gets or sets the image index value.
        ///
        /// </summary>
        public int ImageIndex
        {
            get
            {
                return _node.ImageIndex;
            }

            set
            {
                // Image index changes raise no Changed event, unlike the colour setters.
                _node.ImageIndex = value;
            }
        }

        /// <summary>
        /// Gets the zero-based index of the tree node in the tree node collection.
        ///
        /// </summary>
        public int Index
        {
            get
            {
                return _node.Index;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the tree node is in the expanded state.
        ///
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return _node.IsExpanded;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this node is in a state where
        /// it and all its ancestors are expanded.
        /// </summary>
        public bool IsExposed
        {
            get
            {
                // Walks up from the parent, so the node's own expanded state does not count; a
                // root node is always exposed.
                for (TreeNode node = this.Parent; node != null; node = node.Parent)
                {
                    if (!node.IsExpanded)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the tree node is visible or hidden.
        ///
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _node.IsVisible;
            }
        }

        /// <summary>
        /// Gets the next sibling tree node.
        ///
        /// </summary>
        public TreeNode NextNode
        {
            get
            {
                // Every node in the real tree is assumed to be an InternalTreeNode; a plain
                // WinForms node placed there would make this cast throw.
                InternalTreeNode nextNode = (InternalTreeNode)_node.NextNode;
                if (nextNode != null)
                {
                    return nextNode.NodeProxy;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the next visible tree node.
        ///
        /// </summary>
        public TreeNode NextVisibleNode
        {
            get
            {
                InternalTreeNode nextNode = (InternalTreeNode)_node.NextVisibleNode;
                if (nextNode != null)
                {
                    return nextNode.NodeProxy;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the <see cref="TreeNodeCollection"/> assigned to this node.
        /// </summary>
        public TreeNodeCollection Nodes
        {
            get;
        }

        /// <summary>
        /// Gets the parent tree node of the current tree node.
        ///
        /// </summary>
        public TreeNode Parent
        {
            get
            {
                InternalTreeNode parent = (InternalTreeNode)_node.Parent;
                if (parent != null)
                {
                    return parent.NodeProxy;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the previous sibling tree node.
        ///
        /// </summary>
        public TreeNode PrevNode
        {
            get
            {
                InternalTreeNode prevNode = (InternalTreeNode)_node.PrevNode;
                if (prevNode != null)
                {
                    return prevNode.NodeProxy;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the previous visible tree node.
        ///
        /// </summary>
        public TreeNode PrevVisibleNode
        {
            get
            {
                InternalTreeNode prevNode = (InternalTreeNode)_node.PrevVisibleNode;
                if (prevNode != null)
                {
                    return prevNode.NodeProxy;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the selected image index value.
        ///
        /// </summary>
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
        /// Gets or sets the text of this node in the tree.
        ///
        /// </summary>
        public string Text
        {
            get
            {
                return _node.Text;
            }

            set
            {
                // Text changes raise no Changed event.
                _node.Text = value;
            }
        }

        /// <summary>
        /// Gets the node's parent tree view (as set in the constructor).
        ///
        /// </summary>
        public TreeView TreeView
        {
            get
            {
                // Null while the real node is detached, even though _treeView is always set by the
                // constructor.
                return _node.TreeView == null ? null : _treeView;
            }
        }

        #endregion PublicProperties

        #region InternalProperties

        /// <summary>
        /// The WinForms control the real node currently belongs to, as opposed to the wrapper view.
        /// </summary>
        internal System.Windows.Forms.TreeView RealView
        {
            get
            {
                return _node.TreeView;
            }
        }

        #endregion InternalProperties

        #region PublicMethods

        /// <summary>
        /// Starts the label editing process.
        /// </summary>
        public void BeginEdit()
        {
            // While the node is detached TreeView is null, so the call runs directly on the
            // current thread with no marshalling.
            if (TreeView != null && TreeView.InvokeRequired)
            {
                // Re-enters this method on the UI thread, where InvokeRequired is false and the
                // else branch runs. Invoke blocks until that call completes.
                TreeView.Invoke(new System.Windows.Forms.MethodInvoker(this.BeginEdit));
            }
            else
            {
                _node.BeginEdit();
            }
        }

        /// <summary>
        /// Collapses the <see cref="TreeNode"/>.
        /// </summary>
        public void Collapse()
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new System.Windows.Forms.MethodInvoker(this.Collapse));
            }
            else
            {
                _node.Collapse();
            }
        }

        /// <summary>
        /// Collapses the child nodes and lets the programmer choose whether the child nodes should not be hidden.
        /// </summary>
        public void CollapseAll()
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new System.Windows.Forms.MethodInvoker(this.CollapseAll));
            }
            else
            {
                // Collapse(false) also collapses every descendant, not just this node.
                _node.Collapse(false);
            }
        }

        /// <summary>
        /// Ends the editing of a tree node label.
        /// </summary>
        public void EndEdit(bool cancel)
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                // MethodInvoker takes no arguments, so the bool is marshalled through a dedicated
                // delegate and an argument array.
                TreeView.Invoke(new BoolHandler(this.EndEdit), new object[] { cancel });
            }
            else
            {
                _node.EndEdit(cancel);
            }
        }

        /// <summary>
        /// Ensures that the tree node is visible,
        /// either by scrolling the tree node into view or by
        /// expanding ancestor tree nodes.
        /// </summary>
        public void EnsureVisible()
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new System.Windows.Forms.MethodInvoker(this.EnsureVisible));
            }
            else
            {
                _node.EnsureVisible();
            }
        }

        /// <summary>
        /// Expands this node but not its child node.
        /// </summary>
        public void Expand()
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new System.Windows.Forms.MethodInvoker(this.Expand));
            }
            else
            {
                _node.Expand();
            }
        }

        /// <summary>
        /// Expands all tree nodes.
        /// </summary>
        public void ExpandAll()
        {
            if (TreeView != null && TreeView.InvokeRequired)
            {
                TreeView.Invoke(new System.Windows.Forms.MethodInvoker(this.ExpandAll));
            }
            else
            {
                _node.ExpandAll();
            }
        }

        /// <summary>
        /// Removes this tree node from a tree view control.
        /// </summary>
        public void Remove()
        {
            _node.Remove();
        }

        /// <summary>
        /// Primitively inserts the node in the real node collection
        /// The TreeView's nodes collection is marked internal and can only be used
        ///     by way of its wrapper class
        ///
        /// We don't need to worry about this order dependence because we're
        ///     called from:
        ///
        /// foreach in <see cref="System.Windows.Forms.TreeNodeCollection"/>.AddRange
        /// after we're added to our own collection
        /// </summary>
        internal void InsertInNodesCollection(int index, System.Windows.Forms.TreeNodeCollection realNodes)
        {
            // Inserts the wrapped WinForms node, not the wrapper, so the real tree holds
            // InternalTreeNode instances that navigation can map back to proxies.
            realNodes.Insert(index, _node);
        }

        #endregion PublicMethods

        #region IChangedEvent Members

        /// <summary>
        /// This event occurs when the state of something in this object is
        /// changed in a manner that affects the way it paints.
        /// Observers respond by locking onto this control's image and repainting it.
        /// </summary>
        public event EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                _changedEvent.Changed += value;
            }

            remove
            {
                _changedEvent.Changed -= value;
            }
        }

        /// <summary>
        /// This method suspends the Changed event.
        /// </summary>
        public void SuspendChangedEvent()
        {
            _changedEvent.SuspendChangedEvent();
        }

        /// <summary>
        /// This method resumes the Changed event.
        /// </summary>
        public void ResumeAndRaiseChangedEvent()
        {
            // Passes this node as the sender of any event raised when the suspension ends.
            _changedEvent.ResumeAndRaiseChangedEvent(this);
        }

        /// <summary>
        /// Gets the <see cref="Changed"/> event suspend count.
        /// </summary>
        /// <value>
        /// The <see cref="Changed"/> event suspend count.
        /// </value>
        [Browsable(false)]
        public int ChangedEventSuspended
        {
            get
            {
                return _changedEvent.ChangedEventSuspended;
            }
        }

        #endregion IChangedEvent Members

        #region ChangedEventHandler

        /// <summary>
        /// This method is called whenever something changed which needs to be
        /// updated in the UI.
        /// The virtual method may be overridden to support additional state
        /// bits.
        /// </summary>
        protected virtual void OnChanged(long stateFlags)
        {
            // All change notifications go through the shared implementation, which applies the
            // suspend count.
            _changedEvent.OnChanged(this, stateFlags);
        }

        #endregion ChangedEventHandler

        #region Constants

        /// <summary>
        /// Base state bit
        /// </summary>
        private const long Sf0 = 1;

        /// <summary>
        /// When we set the foreground color via the <see cref="ForeColor"/>, we call <see cref="OnChanged"/>
        /// with this bit.
        /// </summary>
        public const long SfForeColor = Sf0;

        /// <summary>
        /// When we set the background color via the <see cref="BackColor"/>, we call <see cref="OnChanged"/>
        /// with this bit.
        /// </summary>
        public const long SfBackColor = Sf0 << 1;

        /// <summary>
        /// subclasses may start stateFlags from here
        /// </summary>
        protected const long SfNextSf = Sf0 << 2;
        #endregion Constants

        #region MemberVariables

        private readonly InternalTreeNode _node;

        private readonly TreeView _treeView;

        #endregion MemberVariables

        #region NonSerializedMemberVariables

        /// <summary>
        /// Implements IChangedEvent
        /// </summary>
        [NonSerialized]
        private Cognex.VisionProUI.Implementation.Internal.ChangedEventImpl _changedEvent = new Cognex.VisionProUI.Implementation.Internal.ChangedEventImpl();

        #endregion NonSerializedMemberVariables

        #region Types

        /// <summary>
        /// Signature for marshalling EndEdit's cancel flag through Invoke.
        /// </summary>
        private delegate void BoolHandler(bool cancel);

        #endregion Types
    }
}
