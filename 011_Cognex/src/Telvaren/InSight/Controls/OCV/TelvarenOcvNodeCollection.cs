namespace Cognex.Telvaren.InSight.Controls.OCV
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Provides a collection of <see cref="TelvarenOcvNode"/> objects, and a set methods for manipulating
    /// the objects in the collection. An object of this type is returned from the <see cref="TelvarenOcvNode"/>
    /// class's <see cref="TelvarenOcvNode.Nodes"/> property.
    /// </summary>
    /// 
    /// <remarks>
    /// Use the indexing methods of this class to retrieve a particular object in the collection.
    /// </remarks>
    public class TelvarenOcvNodeCollection : IList<TelvarenOcvNode>
    {
        /// <summary>
        /// The owning node is assigned as Parent to every node added through Add, so children can
        /// reach the node whose Nodes collection holds them.
        /// </summary>
        private readonly TelvarenOcvNode _owner;
        /// <summary>
        /// Backing list; every member of the collection forwards to it, so ordering, duplicates and
        /// null entries follow List&lt;T&gt; rules.
        /// </summary>
        private readonly List<TelvarenOcvNode> _nodes;

        /// <summary>
        /// The <see cref="TelvarenOcvNode"/> at the specified index.
        /// </summary>
        /// 
        /// <remarks>
        /// This member overrides <see cref="System.Collections.Generic.List{T}"/>.this.
        /// </remarks>
        /// 
        /// <param name="index">The zero-based index of the image to retrieve.</param>
        /// 
        /// <returns>
        /// An <see cref="System.Object"/> that represents the
        /// <see cref="TelvarenOcvNode"/> at the specified index.
        /// </returns>
        public TelvarenOcvNode this[int index]
        {
            get { return _nodes[index]; }
            // The setter sets the node's Parent to the owner the way Add does before storing it.
            set
            {
                value.Parent = _owner;
                _nodes[index] = value;
            }
        }

        /// <summary>
        /// The number of <see cref="TelvarenOcvNode"/> objects in the collection.
        /// </summary>
        /// 
        /// <remarks>
        /// This member overrides <see cref="System.Collections.Generic.List{T}"/>.Count
        /// </remarks>
        /// 
        /// <returns>The number of images in the tree view node's collection.</returns>
        public int Count
        {
            get
            {
                return _nodes.Count;
            }
        }

        #region Constructor
        internal TelvarenOcvNodeCollection(TelvarenOcvNode owner)
        {
            _owner = owner;
            // Initial capacity of 15 only pre-sizes the list; it grows past that as nodes are
            // added.
            _nodes = new List<TelvarenOcvNode>(15);
        }
        #endregion

        #region IList<TelvarenOcvNode> Members
        /// <summary>
        /// Returns the zero-based index of the specified item.
        /// </summary>
        /// 
        /// <remarks>
        /// This member overrides <see cref="System.Collections.Generic.List{T}"/>.IndexOf.
        /// </remarks>
        /// 
        /// <param name="item">The object to search for in the tree view node's collection.</param>
        /// 
        /// <returns>The zero-based index of the specified item in the tree view node's collection.</returns>
        public int IndexOf(TelvarenOcvNode item)
        {
            return _nodes.IndexOf(item);
        }

        /// <summary>
        /// Inserts the specified object at the specified index in the collection.
        /// </summary>
        /// 
        /// <remarks>
        /// This member overrides <see cref="System.Collections.Generic.List{T}"/>.Insert.
        /// </remarks>
        /// 
        /// <param name="index">The index at which to add the item.</param>
        /// <param name="item">The object to add to the collection.</param>
        public void Insert(int index, TelvarenOcvNode item)
        {
            // Insert sets Parent to the owner, like Add, before the node is stored.
            item.Parent = _owner;
            _nodes.Insert(index, item);
        }

        /// <summary>
        /// Removes the item at the specified index in the collection.
        /// </summary>
        /// 
        /// <remarks>
        /// This member overrides <see cref="System.Collections.Generic.List{T}"/>.RemoveAt.
        /// </remarks>
        /// 
        /// <param name="index">The zero-based index of the item in the
        /// <see cref="TelvarenOcvControl.Nodes"/> to remove.</param>
        public void RemoveAt(int index)
        {
            // Removing a node leaves its Parent and its event subscriptions as they were; only
            // Clear calls ClearEvents.
            _nodes.RemoveAt(index);
        }

        #endregion

        #region ICollection<TelvarenOcvNode> Members
        /// <summary>
        /// Returns the number of items in the tree view node's collection.
        /// </summary>
        /// 
        /// <remarks>
        /// This member overrides <see cref="System.Collections.Generic.List{T}"/>.Count.
        /// </remarks>
        int ICollection<TelvarenOcvNode>.Count
        {
            get { return Count; }
        }

        /// <summary>
        /// Returns false.
        /// </summary>
        /// 
        /// <remarks>
        /// This member overrides <see cref="System.Collections.Generic.List{T}"/>.IsReadOnly.
        /// </remarks>
        // ReSharper disable once PossibleInterfaceMemberAmbiguity
        public bool IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<TelvarenOcvNode>.IsReadOnly
        {
            get { return IsReadOnly; }
        }

        /// <summary>
        /// Adds a new <see cref="TelvarenOcvNode"/> to the tree view node's collection.
        /// </summary>
        /// 
        /// <param name="text">
        /// The text to add as a new <see cref="TelvarenOcvNode"/> to the tree view node's collection.
        /// </param>
        /// 
        /// <returns>The <see cref="TelvarenOcvNode"/> that was added to the collection.</returns>
        public TelvarenOcvNode Add(string text)
        {
            // Convenience overload that wraps the text in a new node and routes it through Add so
            // Parent is set.
            TelvarenOcvNode node = new TelvarenOcvNode(text);
            Add(node);
            return node;
        }

        /// <summary>
        /// Adds a new <see cref="TelvarenOcvNode"/> to the tree view node's collection.
        /// </summary>
        /// 
        /// <param name="item">The object to add to the collection.</param>
        public void Add(TelvarenOcvNode item)
        {
            // Parent is assigned before the node is stored, and a null item fails here before the
            // list is touched.
            item.Parent = _owner;
            _nodes.Add(item);
        }

        void ICollection<TelvarenOcvNode>.Add(TelvarenOcvNode item)
        {
            Add(item);
        }

        /// <summary>
        /// Removes all items from the tree view node's collection.
        /// </summary>
        /// 
        /// <remarks>
        /// This member overrides
        /// <see cref="System.Collections.Generic.List{T}"/>.Clear.
        /// </remarks>
        public void Clear()
        {
            // Events are cleared on each node before the list is emptied, so removed nodes keep no
            // handler references.
            foreach (var node in _nodes)
            {
                node.ClearEvents();
            }

            _nodes.Clear();
        }

        void ICollection<TelvarenOcvNode>.Clear()
        {
            Clear();
        }

        /// <summary>
        /// Determines whether an element is in the tree view node's collection.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="System.Collections.Generic.List{T}"/>.
        /// The value can be NULL for reference types.
        /// </param>
        /// 
        /// <remarks>
        /// This member overrides
        ///   <see cref="System.Collections.Generic.List{T}"/>.Contains.
        /// </remarks>
        /// <returns>True if item is contained in the tree view node's collection; otherwise, false.</returns>
        public bool Contains(TelvarenOcvNode item)
        {
            return _nodes.Contains(item);
        }

        bool ICollection<TelvarenOcvNode>.Contains(TelvarenOcvNode item)
        {
            return Contains(item);
        }

        /// <summary>
        /// Copies the TelvarenOcvNodeCollection to an one-dimensional System.Array instance
        /// </summary>
        /// <param name="array">The one-dimensional System.Array instance that is the destination of the elements copied from TelvarenOcvNodeCollection</param>
        public void CopyTo(TelvarenOcvNode[] array)
        {
            _nodes.CopyTo(array);
        }

        /// <summary>
        /// Copies the entire collection to a compatible one-dimensional Array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from TelvarenOcvNodeCollection</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
        public void CopyTo(TelvarenOcvNode[] array, int arrayIndex)
        {
            _nodes.CopyTo(array, arrayIndex);
        }

        void ICollection<TelvarenOcvNode>.CopyTo(TelvarenOcvNode[] array, int arrayIndex)
        {
            CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes the first occurrence of a specific TelvarenOcvNode from the tree view node's collection.
        /// </summary>
        /// 
        /// <param name="item">The object to remove from the tree view node's collection.
        /// The value can be NULL for reference types..</param>
        /// <returns>True of item is successfully removed; otherwise, false. 
        ///          This method also returns false if item was not found in the tree view node's collection.</returns>
        ///          
        /// <remarks>
        /// This member overrides <see cref="System.Collections.Generic.List{T}"/>.Remove.
        /// </remarks>
        public bool Remove(TelvarenOcvNode item)
        {
            // Only the first matching occurrence is removed; the node's Parent and event
            // subscriptions are left unchanged.
            return _nodes.Remove(item);
        }

        bool ICollection<TelvarenOcvNode>.Remove(TelvarenOcvNode item)
        {
            return Remove(item);
        }
        #endregion

        #region IEnumerable<TelvarenOcvNode> Members
        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="TelvarenOcvNode"/> objects in the collection.
        /// </summary>
        /// 
        /// <remarks>
        /// This member overrides <see cref="System.Collections.Generic.List{T}"/>.GetEnumerator.
        /// </remarks>
        /// 
        /// <returns>
        /// An <see cref="System.Collections.IEnumerator"/> that represents the
        /// tree view node's collection.
        /// </returns>
        public IEnumerator<TelvarenOcvNode> GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        IEnumerator<TelvarenOcvNode> IEnumerable<TelvarenOcvNode>.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region IEnumerable Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
