using System;

using System.Collections.Generic;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Defines a collection of items that will be stored within the TelvarenOcv Treeview.
    /// </summary>
    public class TelvarenOcvNodeCollection : IList<TelvarenOcvNode>
    {
        /// <summary>
        /// Nodes added through either Add overload get this owner as their Parent, so children of
        /// one node all report the same parent.
        /// </summary>
        private readonly TelvarenOcvNode _owner;
        private readonly List<TelvarenOcvNode> _nodes;

        /// <summary>
        /// Creates a new TelvarenOcvNodeCollection object.
        /// </summary>
        /// <param name="owner">The TelvarenOcvNode that contains this collection.</param>
        internal TelvarenOcvNodeCollection(TelvarenOcvNode owner)
        {
            _owner = owner;
            // Initial capacity of 15 only presizes the list; the collection still grows past it.
            _nodes = new List<TelvarenOcvNode>(15);
        }

        /// <summary>
        /// Returns the index of a given item within this collection.
        /// </summary>
        /// <param name="item">The item to find.</param>
        /// <returns>The index of the item.</returns>
        public int IndexOf(TelvarenOcvNode item)
        {
            return _nodes.IndexOf(item);
        }

        /// <summary>
        /// Like Add, Insert sets the node's Parent to the owner before the node is stored.
        /// </summary>
        public void Insert(int index, TelvarenOcvNode item)
        {
            item.Parent = _owner;
            _nodes.Insert(index, item);
        }

        /// <summary>
        /// RemoveAt and Remove leave the removed node's Parent and events untouched; only Clear
        /// calls ClearEvents.
        /// </summary>
        public void RemoveAt(int index)
        {
            _nodes.RemoveAt(index);
        }

        /// <summary>
        /// Creates a new node and adds it to this collection.
        /// </summary>
        /// <param name="text">The node's text.</param>
        /// <returns>The newly-created node.</returns>
        public TelvarenOcvNode Add(string text)
        {
            TelvarenOcvNode node = new TelvarenOcvNode(text);
            this.Add(node);

            return node;
        }

        /// <summary>
        /// Sets Parent before appending, so the node already points at its owner once it is visible
        /// in the list.
        /// </summary>
        public void Add(TelvarenOcvNode item)
        {
            item.Parent = _owner;
            _nodes.Add(item);
        }

        public void Clear()
        {
            // Event handlers are detached from every node before the list is emptied, so cleared
            // nodes stop raising events into the tree.
            foreach (TelvarenOcvNode node in _nodes)
                node.ClearEvents();

            _nodes.Clear();
        }

        public bool Contains(TelvarenOcvNode item)
        {
            return _nodes.Contains(item);
        }

        public void CopyTo(TelvarenOcvNode[] array)
        {
            _nodes.CopyTo(array);
        }

        public void CopyTo(TelvarenOcvNode[] array, int arrayIndex)
        {
            _nodes.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _nodes.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(TelvarenOcvNode item)
        {
            return _nodes.Remove(item);
        }

        public IEnumerator<TelvarenOcvNode> GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        public TelvarenOcvNode this[int index]
        {
            get { return _nodes[index]; }
            // The indexer setter sets Parent on the new node like Add, but does not clear events
            // on the old one.
            set
            {
                value.Parent = _owner;
                _nodes[index] = value;
            }
        }

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region ICollection<TelvarenOcv.Node> Members

        /// <summary>
        /// The explicit interface members forward to the public ones, so callers through
        /// ICollection get the same Parent and ClearEvents handling.
        /// </summary>
        void ICollection<TelvarenOcvNode>.Add(TelvarenOcvNode item)
        {
            this.Add(item);
        }

        void ICollection<TelvarenOcvNode>.Clear()
        {
            this.Clear();
        }

        bool ICollection<TelvarenOcvNode>.Contains(TelvarenOcvNode item)
        {
            return this.Contains(item);
        }

        void ICollection<TelvarenOcvNode>.CopyTo(TelvarenOcvNode[] array, int arrayIndex)
        {
            this.CopyTo(array, arrayIndex);
        }

        int ICollection<TelvarenOcvNode>.Count
        {
            get { return this.Count; }
        }

        bool ICollection<TelvarenOcvNode>.IsReadOnly
        {
            get { return this.IsReadOnly; }
        }

        bool ICollection<TelvarenOcvNode>.Remove(TelvarenOcvNode item)
        {
            return this.Remove(item);
        }

        #endregion

        #region IEnumerable<TelvarenOcv.Node> Members

        IEnumerator<TelvarenOcvNode> IEnumerable<TelvarenOcvNode>.GetEnumerator()
        {
            return (IEnumerator<TelvarenOcvNode>)this.GetEnumerator();
        }

        #endregion
    }
}
