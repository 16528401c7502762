using System;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.ComponentModel;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// A new version of .NET's standard <b>TreeNode</b>, which delegates to the
    /// old TreeNode class to implement itself.
    /// </summary>
    /// <remarks>
    /// CogTreeNodeBase is replaced by <b>CogTreeNode</b>.  You should derive
    /// node classes from CogTreeNode rather than <b>CogTreeNodeBase</b>.
    /// </remarks>
    public class CogTreeNodeBase 
        : ICogChangedEvent
    {
        // encapsulated CogTreeNode class from .NET framework
        internal class CogInternalTreeNode : TreeNode
        {
            /// <summary>
            /// This back-reference from the WinForms node to its wrapper is what lets collection
            /// and navigation code map any real node back to its CogTreeNode.
            /// </summary>
            private readonly CogTreeNodeBase _nodeProxy;

            public CogInternalTreeNode(CogTreeNodeBase nodeProxy)
            {
                _nodeProxy = nodeProxy;
            }
            public CogInternalTreeNode(CogTreeNodeBase nodeProxy, string text, int imageIndex, int selectedImageIndex) :
                base(text, imageIndex, selectedImageIndex)
            {
                _nodeProxy = nodeProxy;
            }
            public CogTreeNode NodeProxy
            {
                // The proxy is always cast to CogTreeNode, so every wrapper reachable through a
                // real node must be a CogTreeNode. A bare CogTreeNodeBase makes this cast throw.
                get { return ((CogTreeNode)_nodeProxy); }
            }
        }

        // delegate used to marshal EndEdit onto the tree view's thread
        private delegate void BoolHandler(bool cancel);

        // public flags
        private const long Sf0 = 1L;
        /// <summary>
        /// This flag is raised inside the <see cref="CogChangedEventHandler"/> if the foreground color changes.
        /// </summary>
        public const long SfForeColor = Sf0 << 0;
        /// <summary>
        /// This flag is raised inside the <see cref="CogChangedEventHandler"/> if the background color changes.
        /// </summary>
        public const long SfBackColor = Sf0 << 1;
        /// <summary>
        /// The first state flag available to derived classes.
        /// </summary>
        protected const long SfNextSf = Sf0 << 2;
        // the real internal node (does all the work)
        private readonly CogInternalTreeNode _node;

        // the readonly nodes collection (enables Insertion, Removal & Cleared events)
        private readonly CogTreeNodeCollection _nodes;

        // the tree view
        private readonly CogTreeView _treeView;


        /// <summary>
        /// Construct a new node.
        /// </summary>
        public CogTreeNodeBase(CogTreeView treeView)
        {
            // A tree view is required even before the node is attached; it is kept for TreeView
            // and for marshalling calls onto the UI thread.
            if (treeView == null)
                throw new ArgumentNullException("treeView");
            _node = new CogInternalTreeNode(this);
            // The wrapper collection is built over the real node's own Nodes, so children added
            // through Nodes appear under this node in the WinForms tree.
            _nodes = new CogTreeNodeCollection(_node.Nodes);
            _treeView = treeView;
        }
        /// <summary>
        /// Construct a new node.
        /// </summary>
        public CogTreeNodeBase(CogTreeView treeView, string text, int imageIndex, int selectedImageIndex)
        {
            if (treeView == null)
                throw new ArgumentNullException("treeView");
            _node = new CogInternalTreeNode(this, text, imageIndex, selectedImageIndex);
            _nodes = new CogTreeNodeCollection(_node.Nodes);
            _treeView = treeView;
        }

        #region Public Properties

// public

        /// <summary>
        /// This node is going away so call Dispose.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Returns the collection of nodes under this node.
        /// </summary>
        /// <remarks>
        /// You should do all the node modifications
        /// on the <see cref="CogTreeNodeCollection"/> object.  For example, to remove a node, you should say:
        /// <code>myNode.Nodes.Remove(otherNode)</code>
        /// </remarks>
        public CogTreeNodeCollection Nodes
        {
            get { return (_nodes); }
        }

        /// <summary>
        /// Returns the parent <see cref="CogTreeView"/> for this node.
        /// </summary>
        /// <remarks>Returns <c>null</c> if this node hasn't been added to the treeview yet.</remarks>
        public CogTreeView TreeView
        {
            get
            {
                // The stored view is reported only while the real node sits in a tree. A detached
                // node returns null even though _treeView is always set.
                if (_node.TreeView == null)
                    return null;
                return _treeView;
            }
        }

        /// <summary>
        /// Gets or sets the text of this TreeNode.
        /// </summary>
        public string Text
        {
            get { return _node.Text; }
            set { _node.Text = value; }
        }
        /// <summary>
        /// Gets or sets the image used whenever the node is not selected.
        /// </summary>
        public int ImageIndex
        {
            get { return _node.ImageIndex; }
            set { _node.ImageIndex = value; }
        }
        /// <summary>
        /// Gets or sets the image used whenever the node is selected.
        /// </summary>
        public int SelectedImageIndex
        {
            get { return _node.SelectedImageIndex; }
            set { _node.SelectedImageIndex = value; }
        }
        /// <summary>
        /// Gets the index position of this node in the TreeView.
        /// </summary>
        public int Index
        {
            get { return (_node.Index); }
        }
        /// <summary>
        /// Gets the parent tree node of the current tree node.
        /// </summary>
        public CogTreeNode Parent
        {
            get 
            {
                // Null for a node at the top level of the tree or not yet inserted anywhere.
                TreeNode parent = _node.Parent;
                if (parent != null)
                {
                    CogInternalTreeNode cogNode = (CogInternalTreeNode)parent;
                    return cogNode.NodeProxy;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Gets the rectangle around a TreeNode
        /// </summary>
        public Rectangle Bounds
        {
            get { return (_node.Bounds); }
        }
        /// <summary>
        /// Gets a value indicating whether the node is visible or not.
        /// </summary>
        public bool IsVisible
        {
            get { return (_node.IsVisible); }        
        }
        /// <summary>
        /// Gets a value that indicates whether the TreeNode is fully exposed (not collapsed & its parent is not collapsed etc.).
        /// </summary>
        public bool IsExposed
        {
            get
            {
                // Checks ancestors only. This node's own expanded state does not count, and a node
                // with no parent is always exposed.
                CogTreeNode p = this.Parent;
                while (p != null)
                {
                    if (!p.IsExpanded)
                        return false;
                    p = p.Parent;
                }
                return true;
            }
        }
        /// <summary>
        /// Gets a value that indicates whether the TreeNode is in the expanded state.
        /// </summary>
        public bool IsExpanded
        {
            get { return (_node.IsExpanded); }
        }
        /// <summary>
        /// Gets the previous sibling tree node in the tree node collection.
        /// </summary>
        public CogTreeNode PrevNode
        {
            get 
            {
                TreeNode next = _node.PrevNode;
                if (next != null)
                {
                    CogInternalTreeNode cogNode = (CogInternalTreeNode)next;
                    return cogNode.NodeProxy;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Gets the next sibling tree node in the tree node collection.
        /// </summary>
        public CogTreeNode NextNode
        {
            get 
            {
                TreeNode next = _node.NextNode;
                if (next != null)
                {
                    CogInternalTreeNode cogNode = (CogInternalTreeNode)next;
                    return cogNode.NodeProxy;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Gets the previous visible tree node in the TreeView.
        /// </summary>
        public CogTreeNode PrevVisibleNode
        {
            get 
            {
                // Visible order crosses levels and follows expansion state, unlike PrevNode and
                // NextNode, which stay among siblings.
                TreeNode next = _node.PrevVisibleNode;
                if (next != null)
                {
                    CogInternalTreeNode cogNode = (CogInternalTreeNode)next;
                    return cogNode.NodeProxy;
                }
                else
                    return null;
            }            
        }
        /// <summary>
        /// Gets the next visible tree node in the TreeView.
        /// </summary>
        public CogTreeNode NextVisibleNode
        {
            get 
            {
                TreeNode next = _node.NextVisibleNode;
                if (next != null)
                {
                    CogInternalTreeNode cogNode = (CogInternalTreeNode)next;
                    return cogNode.NodeProxy;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets or sets the foreground color of this node.
        /// </summary>
        public Color ForeColor
        {
            get { return (_node.ForeColor); }
            set 
            { 
                // Changed is raised only when the colour actually differs, so assigning the
                // current value raises nothing. The flag tells listeners which colour changed:
                // SfForeColor is 1, SfBackColor is 2, and derived classes start at SfNextSf, which
                // is 4.
                if (value != _node.ForeColor)
                {
                    _node.ForeColor = value;
                    OnChanged(SfForeColor);
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color of this node.
        /// </summary>
        public Color BackColor
        {
            get { return (_node.BackColor); }
            set
            {
                // Same rule as ForeColor, reported with SfBackColor.
                if (value != _node.BackColor)
                {
                    _node.BackColor = value;
                    OnChanged(SfBackColor);
                }
            }
        }

        #endregion


        #region Public Methods

// public

        /// <summary>
        /// Start editing the label text of the tree node.
        /// </summary>
        /// <remarks>
        /// This method places the tree view node into label-edit mode. This method has the same effect as clicking once on a selected node.
        /// </remarks>
        public void BeginEdit()
        {
            // Called off the UI thread, the method runs itself again on the tree view's thread
            // through a blocking Invoke. A detached node has no TreeView, so the call then runs on
            // the current thread.
            if (this.TreeView != null && this.TreeView.InvokeRequired)
            {
                this.TreeView.Invoke(new MethodInvoker(BeginEdit));
                return;
            }
            _node.BeginEdit();
        }
        /// <summary>
        /// Cancels of commits a pending edit with the label text of a tree node.
        /// </summary>
        public void EndEdit(bool cancel)
        {
            if (this.TreeView != null && this.TreeView.InvokeRequired)
            {
                // EndEdit takes an argument, so it needs BoolHandler instead of MethodInvoker,
                // with the argument passed in the object array.
                this.TreeView.Invoke(new BoolHandler(EndEdit),
                    new object[] { cancel });
                return;
            }
            _node.EndEdit(cancel);
        }

        /// <summary>
        /// Ensures that the tree node is visible, expanding tree nodes and scrolling the tree if necessary.
        /// </summary>
        public void EnsureVisible()
        {
            if (this.TreeView != null && this.TreeView.InvokeRequired)
            {
                this.TreeView.Invoke(new MethodInvoker(EnsureVisible));
                return;
            }
            _node.EnsureVisible();
        }
        /// <summary>
        /// TreeNode.ExpandAll expands all the child tree nodes.
        /// </summary>
        public void ExpandAll()
        {
            if (this.TreeView != null && this.TreeView.InvokeRequired)
            {
                this.TreeView.Invoke(new MethodInvoker(ExpandAll));
                return;
            }
            _node.ExpandAll();
        }
        /// <summary>
        /// Expands the tree node.
        /// </summary>
        public void Expand()
        {
            if (this.TreeView != null && this.TreeView.InvokeRequired)
            {
                this.TreeView.Invoke(new MethodInvoker(Expand));
                return;
            }
            _node.Expand();
        }
        /// <summary>
        /// Collapses the tree node.
        /// </summary>
        public void Collapse()
        {
            if (this.TreeView != null && this.TreeView.InvokeRequired)
            {
                this.TreeView.Invoke(new MethodInvoker(Collapse));
                return;
            }
            _node.Collapse();
        }
        /// <summary>
        /// TreeNode.Collapse() collapses the tree node and all its child nodes.
        /// </summary>
        public void CollapseAll()
        {
            if (this.TreeView != null && this.TreeView.InvokeRequired)
            {
                this.TreeView.Invoke(new MethodInvoker(CollapseAll));
                return;
            }
            // Collapse(false) also collapses every descendant, whereas Collapse() leaves the
            // children's expansion state as it was.
            _node.Collapse(false);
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

// internal
        internal void InsertInNodesCollection(int index, TreeNodeCollection realNodes)
        {
            // The index is used as given; the collection's Add and Insert clamp it to the anchor
            // range before calling.
            realNodes.Insert(index, _node);
        }

        /// <summary>
        /// Return the real View object. The view inside the node can be null, so we need
        /// a direct way to get the view spec.
        /// </summary>
        internal TreeView RealView
        {
            // Null while the node is detached, unlike _treeView, which is set at construction.
            get { return (_node.TreeView); }
        }


        #endregion

        #region Changed Event Implementation

        /// <summary>
        /// This event occurs whenever the state of the object or any child object changes.
        /// </summary>
        /// <remarks>
        /// User code may suspend the event by calling <see cref="SuspendChangedEvent"/>.  Suspending the event
        /// is useful when a series of changes occur together and the intermediate events would 
        /// be disruptive or wasteful.  In this situation you would suspend the changing event,
        /// make all your changes (multiple changes to subobjects would not result in corresponding event
        /// notification), and then call the <see cref="ResumeAndRaiseChangedEvent"/> method. If you suspend events,
        /// be sure to call the resume methods when you are done.
        /// </remarks>
        public event CogChangedEventHandler Changed
        {
            add { _ChangedEvent.Changed += value; }
            remove { _ChangedEvent.Changed -= value; }
        }

        /// <summary>
        /// This method suspends the transmission of the changed event.
        /// </summary>
        /// <remarks>
        /// The suspension keeps changes events from being sent.  
        /// <see cref="ResumeAndRaiseChangedEvent"/> restores event transmission.  
        /// Suspension is cumulative. <see cref="ResumeAndRaiseChangedEvent"/> must be called
        /// once for each time this method has been called. <p/>
        /// Suspension is useful whenever there are multiple changes being applied to
        /// an object and an intermediate <see cref="Changed"/> event would be superfluous or wasteful.
        /// In such a case, call <see cref="SuspendChangedEvent"/> before making all the changes, and
        /// then finally call <see cref="ResumeAndRaiseChangedEvent"/> after all is said and done.
        /// </remarks>
        public void SuspendChangedEvent()
        {
            _ChangedEvent.SuspendChangedEvent();
        }
        /// <summary>
        /// This method resumes the transmission of the changed event.
        /// </summary>
        /// <remarks>
        /// This method resumes event transmission that was suspended by calling
        /// <see cref="SuspendChangedEvent"/>.  Suspension is cumulative.  <see cref="ResumeAndRaiseChangedEvent"/> 
        /// must be called once for each time that <see cref="SuspendChangedEvent"/> has been called.
        /// <p/>
        /// You must pair all calls to <b>ResumeAndRaiseChangedEvent</b> with a corresponding <see cref="SuspendChangedEvent"/>.
        /// <p/>
        /// Suspension is useful whenever there are multiple changes being applied to
        /// an object and an intermediate <b>Changed</b> event would be superfluous or wasteful.
        /// In such a case, call <b>SuspendChangedEvent</b> before making all the changes, and then
        /// finally call ResumeAndRaiseChangedEvent after all is said and done.
        /// </remarks>
        public void ResumeAndRaiseChangedEvent()
        {
            // Passes this node as the sender of any event raised on resume.
            _ChangedEvent.ResumeAndRaiseChangedEvent(this);
        }
        /// <summary>
        /// This flag indicates the suspension state of this object.
        /// </summary>
        /// <remarks>
        /// If positive, this object will not raise the <see cref="Changed"/> event. Suspension is useful
        /// whenever there are multiple changes being applied to an object and an intermediate
        /// <b>Changed</b> event would be superfluous or wasteful. In such a case, call <b>SuspendChangedEvent</b>
        /// before making all the changes, and then finally call <b>ResumeAndRaiseChangedEvent</b> after all is said 
        /// and done. <p/>
        /// Suspension is cumulative. <see cref="ResumeAndRaiseChangedEvent"/> must be called once for each time that
        /// <b>SuspendChangedEvent</b> has been called.
        /// </remarks>
        [Browsable(false)]
        public int ChangedEventSuspended
        {
            get { return (_ChangedEvent.ChangedEventSuspended); }
        }

        /// <summary>
        /// This collection contains state flags describing the changes made to an object.
        /// </summary>
        /// <example><c>
        /// foo.SuspendChangedEvent()
        /// foo.Radius = 1.0;
        /// foo.FillStyle = CogFillStyleConstants.Outline;
        /// if ( foo.StatusFlags.Contains(CogCircle.SfRadius) )
        /// 	UpdateEditorRadius();
        /// if ( foo.StatusFlags.Contains(CogCircle.SfFillStyle) )
        /// 	UpdateEditorFillStyle();
        /// foo.ResumeAndRaiseChangedEvent()
        /// </c></example>
        /// <remarks>
        /// This member is most useful when changes are suspended via <see cref="SuspendChangedEvent"/>
        /// and multiple changes are made to an object. When the changes are finally mode public by
        /// <see cref="ResumeAndRaiseChangedEvent"/> each changed state bit can be examined.
        /// <p/>
        /// The specific definition of state flags are object specific. See the documentation
        /// for the <see cref="Changed">Changed</see> event for more information.
        /// </remarks>
        public StateFlagsCollection StateFlags
        {
            get { return (_ChangedEvent.StateFlags); }
        }
        /// <summary>
        /// Handles Changed event transmission by overriding this method. 
        /// </summary>
        /// <param name="stateFlags">State flags to transmit. Use 0 for transient change events.</param>
        /// <remarks>
        /// Inheritors of this class may use this virtual function to act on
        /// property changes.  If you override this method, please call your base class
        /// method as well.  Events are transmitted if this object is not suspended.
        /// </remarks>
        protected virtual void OnChanged(long stateFlags)
        {
            // Passes this node as the sender. Whether the event goes out now depends on the
            // suspension count kept by _ChangedEvent.
            _ChangedEvent.OnChanged(this, stateFlags);
        }

        /// <summary>
        /// Set by a field initializer, which runs before either constructor body, so OnChanged can
        /// already be used from a constructor.
        /// </summary>
        [NonSerialized]
        private CogChangedEventImpl _ChangedEvent =
            new CogChangedEventImpl();

        #endregion
    }
}
