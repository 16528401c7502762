using System;
using System.Windows.Forms;
using System.Collections;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// CogTreeNodeCollectionInsertEventArgs include details about a item insertion event that has occurred in an CogTreeNodeCollection.
    /// </summary>
    public class CogTreeNodeCollectionInsertEventArgs : EventArgs
    {
        /// <summary>
        /// This item has been inserted.
        /// </summary>
        public readonly CogTreeNode Node;
        /// <summary>
        /// This is the insertion index.
        /// </summary>
        public readonly int Index;
        /// <summary>
        /// Construct new CogTreeNodeCollectionInsertEventArgs
        /// </summary>
        public CogTreeNodeCollectionInsertEventArgs(int index, CogTreeNode node)
        {
            this.Node = node;
            this.Index = index;
        }
    }

    /// <summary>
    /// CogTreeNodeCollectionInsertCancelEventArgs include details about a item insertion event that has occurred in an CogTreeNodeCollection.
    /// This argument also allows the insertion to be cancelled.
    /// </summary>
    public class CogTreeNodeCollectionInsertCancelEventArgs : CogTreeNodeCollectionInsertEventArgs
    {
        private bool _cancel;
        /// <summary>
        /// Construct new CogTreeNodeCollectionInsertCancelEventArgs
        /// </summary>
        public CogTreeNodeCollectionInsertCancelEventArgs(int index, CogTreeNode node) : 
            base(index, node)
        {
        }
        /// <summary>
        /// Setting this flag to <b>true</b> will cancel the insertion event.
        /// </summary>
        /// <remarks>
        /// This flag has an affect providing it is set before the
        /// event finished raising.
        /// </remarks>
        public bool Cancel
        {
            // Every handler still runs after one sets Cancel. Only the value left when the event
            // returns is checked.
            get { return (_cancel); }
            set { _cancel = value; }
        }
    }

    /// <summary>
    /// CogTreeNodeCollectionRemoveEventArgs include details about a item removal event that has occurred in an CogTreeNodeCollection.
    /// </summary>
    public class CogTreeNodeCollectionRemoveEventArgs : EventArgs
    {
        /// <summary>
        /// This item has been removed.
        /// </summary>
        public readonly CogTreeNode Node;
        /// <summary>
        /// Construct new CogTreeNodeCollectionRemoveEventArgs
        /// </summary>
        public CogTreeNodeCollectionRemoveEventArgs(CogTreeNode node)
        {
            this.Node = node;
        }
    }

    /// <summary>
    /// CogTreeNodeCollectionRemoveCancelEventArgs include details about a item removal event that has occurred in an CogTreeNodeCollection.
    /// This argument also allows the removal to be cancelled.
    /// </summary>
    public class CogTreeNodeCollectionRemoveCancelEventArgs : CogTreeNodeCollectionRemoveEventArgs
    {
        private bool _cancel;

        /// <summary>
        /// Construct new CogTreeNodeCollectionRemoveCancelEventArgs
        /// </summary>
        public CogTreeNodeCollectionRemoveCancelEventArgs(CogTreeNode node) :
            base(node)
        {
        }
        /// <summary>
        /// Setting this flag to <see langword="true"/> will cancel the removal event.
        /// </summary>
        /// <remarks>
        /// This flag has an affect providing it is set before the
        /// event finished raising.
        /// </remarks>
        public bool Cancel
        {
            // As with insertion, only the value left after all handlers have run decides the
            // removal.
            get { return (_cancel); }
            set { _cancel = value; }
        }
    }

    /// <summary>
    /// A new version of the standard .NET <see cref="TreeNodeCollection"/>
    /// which uses (the new replacement for) CogTreeNode rather than TreeNode.
    /// It is mostly a wrapper class, converting <see cref="CogTreeNode"/> calls
    /// to <see cref="TreeNode"/> calls etc.  Unlike TreeNodeCollection, this
    /// collection provides insertion events, so that you are free to do type checking
    /// and cancel node insertions based on type (as well as other things). 
    /// </summary>
    public class CogTreeNodeCollection : IEnumerable, ICollection
    {
        // internal reference to the real node collection
        private readonly TreeNodeCollection _realNodes;
        // our enumerator class
        private class CogTreeNodeCollectionEnumerator : IEnumerator
        {
            // real enumerator (that applies to the internal Nodes collection)
            private readonly IEnumerator _realEnumerator;

            // constructor
            public CogTreeNodeCollectionEnumerator(IEnumerator realEnumerator)
            {
                if (realEnumerator == null)
                    throw new ArgumentNullException("realEnumerator");
                _realEnumerator = realEnumerator;
            }
            // reset
            public void Reset()
            {
                _realEnumerator.Reset();
            }
            // current node, converts to node for users
            public object Current
            {
                get
                {
                    CogTreeNodeBase.CogInternalTreeNode n;
                    // Every real node in the wrapped list must be a CogInternalTreeNode. A plain
                    // TreeNode added to the underlying collection by other means makes this cast
                    // throw.
                    n = (CogTreeNodeBase.CogInternalTreeNode)_realEnumerator.Current;
                    return (n.NodeProxy);
                }
            }
            // MoveNext implementation
            public bool MoveNext()
            {
                return (_realEnumerator.MoveNext());
            }
        }

        // used temporarily while clearing collection
        private ArrayList _ClearNodes;
        // set while the collection is being unloaded
        private bool _unloading;

        /// <summary>
        /// Construct a collection for the given set of realNodes.
        /// </summary>
        /// <remarks>
        /// realNodes defines the storage mechanism for the nodes.
        /// </remarks>
        public CogTreeNodeCollection(TreeNodeCollection realNodes)
        {
            if (realNodes == null)
                throw new ArgumentNullException("realNodes");
            // The wrapped TreeNodeCollection is the only storage; this class keeps no list of its
            // own.
            _realNodes = realNodes;
        }

        // event: QueryInsertItem
        /// <summary>
        /// Query Inserting Item Event (an Event Handler)
        /// </summary>
        /// <remarks>
        /// An instance of this delegate is invoked when we are about to insert an item.
        /// "InsertingItem" is not called if the user cancels this event via 
        /// <see cref="CogTreeNodeCollectionInsertCancelEventArgs.Cancel"/>.
        /// "InsertedItem" is called some time after this delegate returns providing
        /// the insertion wasn't cancelled.
        /// </remarks>
        public event CogTreeNodeCollectionInsertCancelEventHandler QueryInsertItem;
        // event: InsertingItem
        /// <summary>
        /// Inserting Item Event (an Event Handler)
        /// </summary>
        /// <remarks>
        /// An instance of this delegate is invoked when we are about to insert an item,
        /// but just after the "QueryInsertItem" event has been called and processed.
        /// We want to make sure that we only insert items that are valid parts of
        /// collections.  You can cancel the insert using <see cref="CogTreeNodeCollectionInsertCancelEventArgs.Cancel"/>.
        /// "InsertedItem" is called some time after this event has returned
        /// unless it has been canceled.
        /// </remarks>
        public event CogTreeNodeCollectionInsertCancelEventHandler InsertingItem;
        // event: InsertedItem
        /// <summary>
        /// Inserted Item Event (an Event Handler)
        /// </summary>
        /// <remarks>This event occurs after the item has been inserted.  See <see cref="InsertingItem"/> for more details.</remarks>
        public event CogTreeNodeCollectionInsertEventHandler InsertedItem;
        // event: RemovingItem
        /// <summary>
        /// Removing Item Event (an Event Handler)
        /// </summary>
        /// <remarks>
        /// An instance of this delegate is invoked when we are about to remove an item.
        /// You can cancel the removal using <see cref="CogTreeNodeCollectionRemoveCancelEventArgs.Cancel"/>.
        /// "RemovedItem" is called some time after this delegate returns.
        /// </remarks>
        public event CogTreeNodeCollectionRemoveCancelEventHandler RemovingItem;
        // event: RemovedItem
        /// <summary>
        /// Removed Item Event (an Event Handler)
        /// </summary>
        /// <remarks>
        /// This event occurs after the item has been removed.  See <see cref="RemovingItem"/> for more details.
        /// </remarks>
        public event CogTreeNodeCollectionRemoveEventHandler RemovedItem;
        // event: Clearing
        /// <summary>
        /// Clearing Event (an Event Handler)
        /// </summary>
        /// <remarks>
        /// An instance of this delegate is invoked when we are about to
        /// clear the collection.  <see cref="Cleared"/> is always called some
        /// time after this delegate returns.
        /// </remarks>
        public event EventHandler Clearing;
        // event: Cleared
        /// <summary>
        /// Cleared Event (an Event Handler)
        /// </summary>
        /// <remarks>
        /// An instance of this delegate is invoked after the collection
        /// has been cleared.
        /// </remarks>
        public event EventHandler Cleared;

// public members

        /// <summary>
        /// Return the node at the given index.
        /// </summary>
        /// <remarks>
        /// This will throw an exception if the index is invalid.
        /// </remarks>
        public CogTreeNode this[int index]
        {
            get
            {
                TreeNode realNode = _realNodes[index];
                // Same rule as the enumerator: the real node must be a CogInternalTreeNode.
                CogTreeNodeBase.CogInternalTreeNode treeNode = (CogTreeNodeBase.CogInternalTreeNode)realNode;
                return treeNode.NodeProxy;
            }
        }
        /// <summary>
        /// Return the number of nodes in this collection.
        /// </summary>
        public int Count
        {
            get { return (_realNodes.Count); }
        }
        /// <summary>
        /// Indicates whether the collection is being unloaded.
        /// </summary>
        /// <value> <b>true</b> if collection is Unloading, else <b>false</b></value>
        public bool Unloading
        {
            get { return _unloading; }
            set { _unloading = value; }
        }

        /// <summary>
        /// Call <see cref="Dispose"/> on every node in this collection.
        /// </summary>
        /// <remarks>
        /// This operation is not reversable.
        /// </remarks>
        public virtual void Dispose()
        {
            // Nodes are disposed but stay in the collection, and no removal events are raised.
            foreach (CogTreeNode node in this)
                node.Dispose();
        }

        /// <summary>
        /// Tests whether node can be added to this collection.
        /// </summary>
        /// <remarks> 
        /// This method raises only the <see cref="QueryInsertItem">QueryInsertItem</see> event
        /// and determines whether the collection will accept the specified node.
        /// </remarks>
        /// <returns>
        /// True if the node can be added. Otherwise, False.
        /// </returns>
        public bool TestInsert(int index, CogTreeNode node)
        {
            CogTreeNodeCollectionInsertCancelEventArgs e;
            e = new CogTreeNodeCollectionInsertCancelEventArgs(index, node);
            // Raises only QueryInsertItem: no OnLoading and no InsertingItem. The index is passed
            // as given, not clamped to the anchor range.
            this.OnQueryInsertItem(e);
            return !e.Cancel;
        }
        /// <summary>Adds the specified node to this collection.</summary>
        /// <remarks>
        /// The node is added at the end of the set of nodes in the collection.
        /// </remarks>
        public void Add(CogTreeNode node)
        {
            // The target index is clamped before the events, so InsertingItem and InsertedItem
            // handlers get the position the node actually takes. Appending a None node to [Top,
            // Bottom] gives index 1, not 2.
            int targetIndex = ClampToAnchoringRange(Count, node.Anchor);
            CogTreeNodeCollectionInsertCancelEventArgs eArgs =
                new CogTreeNodeCollectionInsertCancelEventArgs(targetIndex, node);
            // Raise "InsertingItem" event
            this.OnInsertingItem(eArgs);
            if (!eArgs.Cancel)
            { 
                node.InsertInNodesCollection(targetIndex, _realNodes);
                this.OnInsertedItem(eArgs);
            }
        }
        /// <summary>
        /// Inserts the specified CogTreeNode into the collection at position index.
        /// </summary>
        public void Insert(int index, CogTreeNode node)
        {
            // The caller's index is moved whenever it falls outside the node's anchor block.
            index = ClampToAnchoringRange(index, node.Anchor);
            CogTreeNodeCollectionInsertCancelEventArgs eArgs =
                new CogTreeNodeCollectionInsertCancelEventArgs(index, node);
            // Raise "InsertingItem" event
            this.OnInsertingItem(eArgs);
            if (!eArgs.Cancel)
            { 
                node.InsertInNodesCollection(index, _realNodes);
                this.OnInsertedItem(eArgs);
            }
        }
        /// <summary>
        /// Removes the specified CogTreeNode from the collection.
        /// </summary>
        public void Remove(CogTreeNode node)
        {
            CogTreeNodeCollectionRemoveCancelEventArgs eArgs =
                new CogTreeNodeCollectionRemoveCancelEventArgs(node);
            // Raise "RemovingNode" event
            this.OnRemovingItem(eArgs);
            if (!eArgs.Cancel)
            {
                foreach (TreeNode tempNode in _realNodes)
                {
                    // Matches through the back-reference each real node holds to its wrapper.
                    if (((CogTreeNodeBase.CogInternalTreeNode)tempNode).NodeProxy == node)
                    {
                        // Removes the real node and returns at once, because the foreach over the
                        // TreeNodeCollection must not continue after it has been modified.
                        _realNodes.Remove(tempNode);
                        this.OnRemovedItem(eArgs);
                        return;
                    }
                }
                // Reached only when the node is not a child here. By this point the Removing
                // steps, including clearing the node's children, have already run.
                System.Diagnostics.Debug.Fail("Unable to find node to remove");
                throw new ApplicationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkNodeNotFound") );
            }
        }
        /// <summary>
        /// Removes the CogTreeNode at the specified index of the collection.
        /// </summary>
        public void RemoveAt(int index)
        {
            // The indexer throws for an out-of-range index before any event is raised.
            CogTreeNode node = this[index];
            CogTreeNodeCollectionRemoveCancelEventArgs eArgs =
                new CogTreeNodeCollectionRemoveCancelEventArgs(node);
            // Raise "RemovingNode" event
            this.OnRemovingItem(eArgs);
            if (!eArgs.Cancel) {
                _realNodes.RemoveAt(index);
                this.OnRemovedItem(eArgs);
            }
        }
        /// <summary>
        /// Removes all nodes from the collection.
        /// </summary>
        public void Clear()
        {
            // Clearing cannot be cancelled. Clearing and Cleared are raised even when the
            // collection is empty.
            this.OnClearing(new EventArgs());
            _realNodes.Clear();
            this.OnCleared(new EventArgs());
        }
        /// <summary>
        /// Determines if the CogTreeNodeCollection contains a specific node.
        /// </summary>
        public bool Contains(CogTreeNode node)
        {
            foreach (CogTreeNode testNode in this)
            {
                // Linear scan, so Contains and IndexOf cost time in proportion to the number of
                // children.
                if (testNode == node)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Return the zero-based collection index of the specified node.
        /// </summary>
        /// <returns>
        /// Return <c>-1</c> if node is not in this collection.
        /// </returns>
        public int IndexOf(CogTreeNode node)
        {
            for (int index = 0; index < Count; ++index)
            {
                if (this[index] == node)
                    return index;
            }
            return -1;
        }

        // Protected methods to grow the node: these are virtual so that derived
        // collections can provide special handling if required.
        
        /// <summary>
        /// Internal implementation to raise the QueryInsertItem event.
        /// </summary>
        /// <remarks>
        /// This method is the central point through which all nodes must
        /// pass before being added to the collection. <p/>
        /// Don't raise the QueryInsertItem yourself, call this routine or OnInsertingItem.  
        /// You should overload OnInsertingItem rather than this routine for extended behaviour
        /// in the derived class. <p/>
        /// This method does not test whether any given node object can legally
        /// be added to the collection. 
        /// </remarks>
        protected virtual void OnQueryInsertItem(CogTreeNodeCollectionInsertCancelEventArgs e)
        {
            if (this.QueryInsertItem != null)
                this.QueryInsertItem(this, e);
        }
        /// <summary>
        /// Internal implementation to raise the InsertingItem event.
        /// </summary>
        /// <remarks>
        /// This method is the central point through which all nodes must
        /// pass before being added to the collection. 
        /// Don't raise the QueryInsertItem and InsertingItem yourself, call this routine.
        /// <p/>
        /// This method does not test whether any given node object can 
        /// legally be added to the collection. 
        /// <p/>
        /// <b>OnInsertingItem</b> first calls <see cref="OnQueryInsertItem"/> (for us),
        /// and if item not cancelled calls "Loading".  If the event hasn't been
        /// cancelled, it raises the InsertingItem event for us.
        /// </remarks>
        protected virtual void OnInsertingItem(CogTreeNodeCollectionInsertCancelEventArgs e)
        {
            // The order is fixed: QueryInsertItem, then the node's OnLoading, then InsertingItem.
            // A cancel from QueryInsertItem skips both later steps, but a cancel from
            // InsertingItem comes after OnLoading has already run.
            this.OnQueryInsertItem(e);
            if (!e.Cancel)
            {
                e.Node.OnLoading();
                if (this.InsertingItem != null)
                    this.InsertingItem(this, e);
            }
        }
        /// <summary>
        /// Internal implementation to raise the InsertedItem event.
        /// </summary>
        /// <remarks>
        /// <b>OnInsertedItem</b> calls "Loaded", then raises the "InsertedItem" event.
        /// </remarks>
        protected virtual void OnInsertedItem(CogTreeNodeCollectionInsertEventArgs e)
        {
            // OnLoaded runs before the InsertedItem handlers, so they see a node that has
            // completed both loading steps.
            e.Node.OnLoaded();
            if (this.InsertedItem != null)
                this.InsertedItem(this, e);
        }
        /// <summary>
        /// Internal implementation to raise the RemovingItem event.
        /// </summary>
        /// <remarks>
        /// <b>OnRemovingItem</b> calls "Unloading", then raises the "RemovingItem" event.  If the
        /// event hasn't been cancelled, it clears the child nodes of the item. Override this if
        /// you plan to do something special about removing items from the collection.
        /// If the event has been cancelled nothing is removed.
        /// </remarks>
        protected virtual void OnRemovingItem(CogTreeNodeCollectionRemoveCancelEventArgs e)
        {
            // OnUnloading runs before the handlers get a chance to cancel. A cancelled removal has
            // received OnUnloading but never OnUnloaded.
            e.Node.OnUnloading();
            if (this.RemovingItem != null)
                this.RemovingItem(this, e);
            if (!e.Cancel)
            {
                // The children of a node being removed are cleared before the node leaves the
                // list. This happens whenever removal is not cancelled, and in Remove it happens
                // before the search for the node begins.
                CogTreeNodeCollection nodes = e.Node.Nodes;
                nodes.Unloading = true;
                nodes.Clear();
                nodes.Unloading = false;
            }
        }
        /// <summary>
        /// Internal implementation to raise the RemovedItem event.
        /// </summary>
        /// <remarks>
        /// <b>OnRemovedItem</b> calls "Unloaded", then raises the "RemovedItem" event.
        /// </remarks>
        protected virtual void OnRemovedItem(CogTreeNodeCollectionRemoveEventArgs e)
        {
            // Call "Unloaded" debug helper
            e.Node.OnUnloaded();

            // Raise the event
            if (this.RemovedItem != null)
                this.RemovedItem(this, e);
        }
        /// <summary>
        /// Internal implementation to raise the Clearing event.
        /// </summary>
        protected virtual void OnClearing(EventArgs e)
        {
            // Snapshot taken before the real list is emptied. OnCleared walks this copy because
            // enumerating the collection after Clear yields nothing, so OnCleared depends on this
            // method having run first.
            _ClearNodes = new ArrayList(this as ICollection);

            // Call "OnUnloading" debug helper for each node that is being cleared.
            foreach (CogTreeNode node in this)
                node.OnUnloading();

            // Raise the event
            if (this.Clearing != null)
                this.Clearing(this, e);

            // clear all of the child collections
            foreach (CogTreeNode node in this)
            {
                // Each child collection is cleared recursively after this level's Clearing
                // handlers have run. OnUnloading therefore reaches the subtree top-down, while the
                // OnUnloaded calls in OnCleared return bottom-up.
                CogTreeNodeCollection nodes = node.Nodes;
                // Unloading is true only for the duration of the nested Clear, so handlers on the
                // child collection can tell a cascade from a direct Clear.
                nodes.Unloading = true;
                nodes.Clear();
                nodes.Unloading = false;
            }
        }
        /// <summary>
        /// Internal implementation to raise the Cleared event.
        /// </summary>
        protected virtual void OnCleared(EventArgs e)
        {
            // Call "OnUnloaded" debug helper for each node that is being cleared.
            foreach (CogTreeNode node in _ClearNodes)
                node.OnUnloaded();
            // Reset so the next Clear starts from a fresh snapshot.
            _ClearNodes = null;

            // Raise the event
            if (this.Cleared != null)
                this.Cleared(this, e);
        }

        // public IEnumerable implementation:

        /// <summary>
        /// Return a new enumerator that can be used to loop through the nodes in the collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new CogTreeNodeCollectionEnumerator(_realNodes.GetEnumerator());
        }

        // Clips index so that it is within the anchoring range of node.
        //
        private int ClampToAnchoringRange(int index, CogTreeView.CogNodeAnchorConstants anchoring)
        {
            // Keeps the list in three blocks: Top-anchored nodes first, free (None) nodes in the
            // middle, Bottom-anchored nodes last. A Top node moves back past anything that is not
            // Top, and a Bottom node moves forward past anything that is not Bottom. With anchors
            // [Top, Top, None, Bottom], a Top node asked for index 4 ends at 2, and a Bottom node
            // asked for index 0 ends at 3.
            if (anchoring == CogTreeView.CogNodeAnchorConstants.Top)
            {
                while (index > 0 && this[index - 1].Anchor != CogTreeView.CogNodeAnchorConstants.Top)
                    --index;
            }
            else if (anchoring == CogTreeView.CogNodeAnchorConstants.Bottom)
            {
                while (index < this.Count && this[index].Anchor != CogTreeView.CogNodeAnchorConstants.Bottom)
                    ++index;
            }
            else
            {
                // Any anchor other than Top, Bottom or None throws here. Add and Insert clamp
                // before raising any event, so such an insert fails before any handler runs.
                if (anchoring != CogTreeView.CogNodeAnchorConstants.None && anchoring != CogTreeView.CogNodeAnchorConstants.Left && anchoring != CogTreeView.CogNodeAnchorConstants.Right)
                    throw new ApplicationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), "RkUnknownNodeAnchor") + anchoring );
                // A free node is first pulled back out of the Bottom block, then pushed forward
                // out of the Top block. With [Top, Top, None, Bottom], index 4 becomes 3 and index
                // 0 becomes 2.
                while (index > 0 && this[index - 1].Anchor == CogTreeView.CogNodeAnchorConstants.Bottom)
                    --index;
                while (index < this.Count && this[index].Anchor == CogTreeView.CogNodeAnchorConstants.Top)
                    ++index;
            }
            return index;
        }

        #region ICollection Implementation

        /// <summary>
        /// See <see cref="ICollection.IsSynchronized"/> for more information.
        /// </summary>
        public bool IsSynchronized
        {
            // Synchronization comes straight from the wrapped collection.
            get { return (((ICollection)_realNodes).IsSynchronized); }
        }

        /// <summary>
        /// See <see cref="ICollection.CopyTo"/> for more information.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            // Uses the long[] overload of Array.SetValue. Node i goes to slot index + i, so with
            // index 2 and three nodes, slots 2, 3 and 4 are written. The array's element type must
            // accept CogTreeNode.
            long[] longArray = { 0 };
            for (int i = 0; i < _realNodes.Count; i++)
            {
                longArray[0] = index + i;
                array.SetValue(this[i], longArray);
            }
        }

        /// <summary>
        /// See <see cref="ICollection.SyncRoot"/> for more information.
        /// </summary>
        public object SyncRoot
        {
            get { return (((ICollection)_realNodes).SyncRoot); }
        }

        #endregion
    }
}
