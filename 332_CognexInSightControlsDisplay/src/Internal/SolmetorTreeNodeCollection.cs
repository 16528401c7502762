/*
 * Presents a native tree node collection as proxy nodes and routes every insert, remove and clear
 * through cancelable events that also drive each node's lifecycle calls. An insert clamps the
 * index by anchor, then OnInsertingItem raises QueryInsertItem, calls OnLoading and raises
 * InsertingItem; the node places itself in the native collection, and OnInsertedItem calls
 * OnLoaded. A remove or clear first unloads the node and empties its child collection, which in
 * turn unloads grandchildren. Clear keeps a snapshot in _ClearNodes between its two helpers. Sort
 * and SimpleClear change the native collection without any events or lifecycle calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using WfTreeNodeCollection = System.Windows.Forms.TreeNodeCollection;
using WfTreeView = System.Windows.Forms.TreeView;
using WfTreeNode = System.Windows.Forms.TreeNode;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Wraps a Windows Forms node collection so callers see SolmetorTreeNode proxies instead of native
    /// nodes. Every native node in it must be a SolmetorInternalTreeNode, since the indexer, enumerator
    /// and Remove cast to that type.
    /// </summary>
    public class SolmetorTreeNodeCollection : ICollection
    {
        public SolmetorTreeNodeCollection(WfTreeNodeCollection realNodes)
        {
            // A null native collection is rejected here, so every other member can use _realNodes
            // without checking it.
            if (realNodes == null)
                throw new ArgumentNullException("realNodes");

            _realNodes = realNodes;
        }

        /// <summary>
        /// QueryInsertItem is raised by TestInsert on its own and again at the start of every Add
        /// or Insert; setting Cancel stops the insert before OnLoading runs.
        /// </summary>
        public event SolmetorTreeNodeCollectionInsertCancelEventHandler QueryInsertItem;
        public event SolmetorTreeNodeCollectionInsertCancelEventHandler InsertingItem;
        public event SolmetorTreeNodeCollectionInsertEventHandler InsertedItem;

        public event SolmetorTreeNodeCollectionRemoveCancelEventHandler RemovingItem;
        public event SolmetorTreeNodeCollectionRemoveEventHandler RemovedItem;

        public event EventHandler Clearing;
        public event EventHandler Cleared;

        /// <summary>
        /// Read-only; an index outside the native collection throws from it, and a native node of
        /// any other type fails the cast.
        /// </summary>
        public SolmetorTreeNode this[int index]
        {
            get
            {
                WfTreeNode node = _realNodes[index];
                return ((SolmetorTreeNodeBase.SolmetorInternalTreeNode)node).NodeProxy;
            }
        }

        public int Count
        {
            get
            {
                return _realNodes.Count;
            }
        }

        /// <summary>
        /// Set by a parent collection around clearing this one during a remove or clear; nothing in
        /// this class reads it.
        /// </summary>
        public bool Unloading
        {
            get
            {
                return _unloading;
            }
            set
            {
                _unloading = value;
            }
        }

        /// <summary>
        /// Disposes each proxy but leaves the native nodes in place, so the collection still
        /// reports the same Count afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (SolmetorTreeNode node in this)
                node.Dispose();
        }

        /// <summary>
        /// Asks listeners only, through QueryInsertItem, without clamping the index, calling
        /// OnLoading or inserting. The index handlers see here can therefore differ from the
        /// clamped one a later Insert would use.
        /// </summary>
        public bool TestInsert(int index, SolmetorTreeNode node)
        {
            SolmetorTreeNodeCollectionInsertCancelEventArgs e;
            e = new SolmetorTreeNodeCollectionInsertCancelEventArgs(index, node);
            OnQueryInsertItem(e);
            return !e.Cancel;
        }

        public void Add(SolmetorTreeNode node)
        {
            // Starts at the end and clamps by anchor. For example, with anchors [Top, None,
            // Bottom], adding a Top node starts at 3, steps back past Bottom and None, and stops
            // at 1, just after the existing Top node.
            int index = ClampToAnchoringRange(Count, node.Anchor);
            SolmetorTreeNodeCollectionInsertCancelEventArgs e;
            e = new SolmetorTreeNodeCollectionInsertCancelEventArgs(index, node);
            OnInsertingItem(e);
            if (!e.Cancel)
            {
                // The node performs the native insert itself, so the proxy and its native node
                // stay linked.
                node.InsertInNodesCollection(index, _realNodes);
                OnInsertedItem(e);
            }
        }

        public void Insert(int index, SolmetorTreeNode node)
        {
            // clamp the index to the ranges implied by the node's anchoring
            index = ClampToAnchoringRange(index, node.Anchor);

            SolmetorTreeNodeCollectionInsertCancelEventArgs e;
            e = new SolmetorTreeNodeCollectionInsertCancelEventArgs(index, node);
            OnInsertingItem(e);
            if (!e.Cancel)
            {
                node.InsertInNodesCollection(index, _realNodes);
                OnInsertedItem(e);
            }
        }

        /// <summary>
        /// Removes by reference identity, not equality. OnRemovingItem has already unloaded the
        /// node and cleared its children before the search, so a node that is not found still goes
        /// through that work before the ApplicationException.
        /// </summary>
        public void Remove(SolmetorTreeNode node)
        {
            SolmetorTreeNodeCollectionRemoveCancelEventArgs e;
            e = new SolmetorTreeNodeCollectionRemoveCancelEventArgs(node);
            OnRemovingItem(e);
            if (!e.Cancel)
            {
                foreach (WfTreeNode n in _realNodes)
                {
                    if (object.ReferenceEquals(((SolmetorTreeNodeBase.SolmetorInternalTreeNode)n).NodeProxy, node))
                    {
                        // Returns at once after removing, because continuing to enumerate a
                        // collection that has just changed would fail.
                        _realNodes.Remove(n);
                        OnRemovedItem(e);
                        return;
                    }
                }

                throw new ApplicationException("Node Not Found");
            }
        }

        public void RemoveAt(int index)
        {
            // Reads the proxy first, so an out-of-range index throws before any event or unloading
            // happens.
            SolmetorTreeNode node = this[index];
            SolmetorTreeNodeCollectionRemoveCancelEventArgs e;
            e = new SolmetorTreeNodeCollectionRemoveCancelEventArgs(node);
            OnRemovingItem(e);
            if (!e.Cancel)
            {
                _realNodes.RemoveAt(index);
                OnRemovedItem(e);
            }
        }

        public void Clear()
        {
            // OnClearing must run while the nodes are still present, because it snapshots them and
            // unloads their children.
            OnClearing(new EventArgs());
            _realNodes.Clear();
            OnCleared(new EventArgs());
        }

        /// <summary>
        /// Empties the native collection with no events, no OnUnloading or OnUnloaded calls, and no
        /// clearing of children.
        /// </summary>
        public void SimpleClear()
        {
            _realNodes.Clear();
        }

        /// <summary>
        /// Copies the proxies out, sorts the copy and reinserts each one at its new position. No
        /// insert or remove events fire, and anchors are not re-clamped, so the final order is
        /// whatever the comparison gives. A null comparison or an empty collection leaves
        /// everything unchanged.
        /// </summary>
        public void Sort(Comparison<SolmetorTreeNode> comparison)
        {
            if (comparison == null || Count == 0)
                return;

            List<SolmetorTreeNode> newSortedNodes = new List<SolmetorTreeNode>();
            foreach (SolmetorTreeNode node in this)
                newSortedNodes.Add(node);

            newSortedNodes.Sort(comparison);

            // Clearing directly bypasses Clear, so the reinsertion below is not seen as unloading
            // and reloading.
            _realNodes.Clear();
            for (int i = 0; i < newSortedNodes.Count; i++)
            {
                newSortedNodes[i].InsertInNodesCollection(i, _realNodes);
            }
        }

        /// <summary>
        /// Same steps as the Comparison overload, using an IComparer instead.
        /// </summary>
        public void Sort(IComparer<SolmetorTreeNode> comparer)
        {
            if (comparer == null || Count == 0)
                return;

            List<SolmetorTreeNode> newSortedNodes = new List<SolmetorTreeNode>();
            foreach (SolmetorTreeNode node in this)
                newSortedNodes.Add(node);

            newSortedNodes.Sort(comparer);

            _realNodes.Clear();
            for (int i = 0; i < newSortedNodes.Count; i++)
            {
                newSortedNodes[i].InsertInNodesCollection(i, _realNodes);
            }
        }

        /// <summary>
        /// Matches by reference, so a different proxy that compares equal is not counted as
        /// contained.
        /// </summary>
        public bool Contains(SolmetorTreeNode node)
        {
            foreach (SolmetorTreeNode n in this)
            {
                if (object.ReferenceEquals(n, node))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns -1 when absent; each step goes through the indexer and so casts a native node.
        /// </summary>
        public int IndexOf(SolmetorTreeNode node)
        {
            for (int i = 0; i < Count; i++)
            {
                if (object.ReferenceEquals(this[i], node))
                    return i;
            }

            return -1;
        }

        #region Event Helpers
        protected virtual void OnQueryInsertItem(SolmetorTreeNodeCollectionInsertCancelEventArgs e)
        {
            if (QueryInsertItem != null)
                QueryInsertItem(this, e);
        }

        /// <summary>
        /// OnQueryInsertItem is called from here as well, so QueryInsertItem listeners see every
        /// Add or Insert. OnLoading and InsertingItem run only if nobody cancelled.
        /// </summary>
        protected virtual void OnInsertingItem(SolmetorTreeNodeCollectionInsertCancelEventArgs e)
        {
            OnQueryInsertItem(e);
            if (!e.Cancel)
            {
                e.Node.OnLoading();

                if (InsertingItem != null)
                    InsertingItem(this, e);
            }
        }

        protected virtual void OnInsertedItem(SolmetorTreeNodeCollectionInsertEventArgs e)
        {
            // OnLoaded runs before the InsertedItem listeners, so they see a node that has
            // finished loading.
            e.Node.OnLoaded();

            if (InsertedItem != null)
                InsertedItem(this, e);
        }

        protected virtual void OnRemovingItem(SolmetorTreeNodeCollectionRemoveCancelEventArgs e)
        {
            // OnUnloading runs before RemovingItem handlers get a chance to cancel, so it is
            // called even on a removal that is then cancelled.
            e.Node.OnUnloading();

            if (RemovingItem != null)
                RemovingItem(this, e);

            if (!e.Cancel)
            {
                // unload underlying children
                SolmetorTreeNodeCollection c = e.Node.Nodes;
                // The flag is raised only for the duration of the child Clear, which recursively
                // unloads grandchildren through their own OnClearing.
                c.Unloading = true;
                c.Clear();
                c.Unloading = false;
            }
        }

        protected virtual void OnRemovedItem(SolmetorTreeNodeCollectionRemoveEventArgs e)
        {
            e.Node.OnUnloaded();

            if (RemovedItem != null)
                RemovedItem(this, e);
        }

        protected virtual void OnClearing(EventArgs e)
        {
            // The snapshot is needed because after the native Clear this collection enumerates
            // nothing, and OnCleared must still reach the removed nodes to call OnUnloaded.
            _ClearNodes = new ArrayList(this);
            foreach (SolmetorTreeNode node in this)
                node.OnUnloading();

            // Clearing handlers run after every node has received OnUnloading but before any
            // children are cleared.
            if (Clearing != null)
                Clearing(this, e);

            foreach (SolmetorTreeNode node in this)
            {
                // unload underlying children
                SolmetorTreeNodeCollection c = node.Nodes;
                c.Unloading = true;
                c.Clear();
                c.Unloading = false;
            }
        }

        protected virtual void OnCleared(EventArgs e)
        {
            foreach (SolmetorTreeNode node in _ClearNodes)
                node.OnUnloaded();

            // Dropping the snapshot releases the references to the removed nodes once OnUnloaded
            // has run on each.
            _ClearNodes = null;

            if (Cleared != null)
                Cleared(this, e);
        }
        #endregion

        #region SolmetorTreeNodeCollection Enumerator
        /// <summary>
        /// Wraps the native enumerator so foreach over this collection yields proxies; Reset and
        /// MoveNext pass straight through.
        /// </summary>
        class SolmetorTreeNodeCollectionEnumerator : IEnumerator
        {
            public SolmetorTreeNodeCollectionEnumerator(IEnumerator realEnumerator)
            {
                if (realEnumerator == null)
                    throw new ArgumentNullException("realEnumerator");

                _realEnumerator = realEnumerator;
            }

            public void Reset()
            {
                _realEnumerator.Reset();
            }

            public object Current
            {
                get
                {
                    SolmetorTreeNodeBase.SolmetorInternalTreeNode node;
                    // An element that is not a SolmetorInternalTreeNode makes the cast null, and the
                    // NodeProxy access then throws.
                    node = _realEnumerator.Current as SolmetorTreeNodeBase.SolmetorInternalTreeNode;
                    return node.NodeProxy;
                }
            }

            public bool MoveNext()
            {
                return _realEnumerator.MoveNext();
            }

            readonly IEnumerator _realEnumerator;
        }

        public IEnumerator GetEnumerator()
        {
            return new SolmetorTreeNodeCollectionEnumerator(_realNodes.GetEnumerator());
        }
        #endregion

        #region Private Implmentation
        /// <summary>
        /// Keeps the order Top-anchored nodes first, then None, then Bottom. Top moves left past
        /// non-Top nodes, Bottom moves right past non-Bottom nodes, and None moves left past Bottom
        /// and then right past Top. For example, with [Top, Top, None, Bottom] and None at index 4,
        /// it steps back to 3 and stays there.
        /// </summary>
        private int ClampToAnchoringRange(int index, SolmetorTreeView.SolmetorNodeAnchorConstants anchoring)
        {
            if (anchoring == SolmetorTreeView.SolmetorNodeAnchorConstants.Top)
            {
                while (index > 0 && this[index-1].Anchor != SolmetorTreeView.SolmetorNodeAnchorConstants.Top)
                    --index;
            }
            else if (anchoring == SolmetorTreeView.SolmetorNodeAnchorConstants.Bottom)
            {
                while (index < Count && this[index].Anchor != SolmetorTreeView.SolmetorNodeAnchorConstants.Bottom)
                    ++index;
            }
            else if (anchoring == SolmetorTreeView.SolmetorNodeAnchorConstants.None)
            {
                while (index > 0 && this[index-1].Anchor == SolmetorTreeView.SolmetorNodeAnchorConstants.Bottom)
                    --index;

                while (index < Count && this[index].Anchor == SolmetorTreeView.SolmetorNodeAnchorConstants.Top)
                    ++index;
            }
            else
            {
                // Any value other than Top, Bottom or None is rejected, with the anchoring value
                // in the message.
                throw new ApplicationException("UnknownNodeAnchor" + anchoring);
            }

            return index;
        }
        #endregion

        #region ICollection implementation
        public bool IsSynchronized
        {
            get { return ((ICollection)_realNodes).IsSynchronized; }
        }

        public void CopyTo(Array array, int index)
        {
            // A one-element long array is used as the index for the multi-dimension SetValue
            // overload. It writes proxy i to array position index + i, so the target must hold
            // index + Count elements.
            long[] al = new long[1];
            for (int i = 0; i < _realNodes.Count; i++)
            {
                al[0] = index + i;
                array.SetValue(this[i], al);
            }
        }

        public object SyncRoot
        {
            get { return ((ICollection)_realNodes).SyncRoot; }
        }

        #endregion

        #region Private Members
        private readonly WfTreeNodeCollection _realNodes;
        /// <summary>
        /// Non-null only between OnClearing and OnCleared.
        /// </summary>
        private ArrayList _ClearNodes = null;
        bool _unloading = false;
        #endregion
    }
}
