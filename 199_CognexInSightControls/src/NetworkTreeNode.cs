using System;
using System.Drawing;

using Cognex.InSight.Controls.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// Represents a node of a NetworkTreeView. A NetworkTreeNode may contain child nodes or a
	/// collection of NetworktreeNodes of its own, making it the root of a subtree. 
	/// </summary>
	public class NetworkTreeNode : RadTreeNode, IDisposable
	{
		#region Construction

		/// <summary>
		/// Instantiates a NetworkTreeNode with an empty text and the default images.
		/// </summary>
		public NetworkTreeNode()
            : this("", 17, 18)
		{ }

		/// <summary>
		/// Instantiates a NetworkTreeNode with <paramref name="text"/> node label and
		/// with the default images.
		/// </summary>
		/// <param name="text">The node label.</param>
		public NetworkTreeNode(string text)
			: this(text, 17, 18)
		{
		}

		/// <summary>
		/// Instantiates a NetworkTreeNode with <paramref name="text"/> node label and
		/// same image for both regular and selected state.
		/// </summary>
		/// <param name="text">The node label.</param>
		/// <param name="imageIndex">Zero-based index on this node's image.</param>
		public NetworkTreeNode(string text, int imageIndex)
			: this(text, imageIndex, imageIndex)
		{
		}

		/// <summary>
		/// Instantiates a NetworkTreeNode with <paramref name="text"/> node label and
		/// separate normal and selected state images.
		/// </summary>
		/// <param name="text">The node label.</param>
		/// <param name="imageIndex">Zero-based index of the image in normal state.</param>
		/// <param name="selectedImageIndex">Zero-based index of the image in selected state.</param>
		public NetworkTreeNode(string text, int imageIndex, int selectedImageIndex)
			: base(text)
		{
			// The constructor sets only ImageIndex, so the selectedImageIndex argument is not
			// stored here, and the two- and three-argument overloads behave the same.
			this.ImageIndex = imageIndex;
            // The collection wraps this node's own RadTreeNode child list, so Nodes and the base
            // Nodes always refer to the same underlying children.
            m_nodes = new NetworkTreeNodeCollection(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Hides the base child list with a typed wrapper that routes additions through the
		/// controller when one is set.
		/// </summary>
		public NetworkTreeNodeCollection Nodes
		{
			get
			{
				return m_nodes;
			}
		}

		/// <summary>
		/// Returns parent node of this tree node.
		/// </summary>
		public new NetworkTreeNode Parent
		{
			get
			{
				// Each of these typed accessors returns null when the neighbouring node is a plain
				// RadTreeNode rather than a NetworkTreeNode, and also when there is no such node.
				return base.Parent as NetworkTreeNode;
			}
		}

        public new NetworkTreeNode FirstNode
        {
            get
            {
                return base.FirstNode as NetworkTreeNode;
            }
        }

        /// <summary>
        /// Returns the last tree node child of this tree node.
        /// </summary>
        public new NetworkTreeNode LastNode
        {
            get
            {
                return base.LastNode as NetworkTreeNode;
            }
        }

		/// <summary>
		/// Returns the next sibling tree node.
		/// </summary>
		public new NetworkTreeNode NextNode
		{
			get
			{
				return base.NextNode as NetworkTreeNode;
			}
		}

		/// <summary>
		/// Returns the next visible tree node.
		/// </summary>
		public new NetworkTreeNode NextVisibleNode
		{
			get
			{
				return base.NextVisibleNode as NetworkTreeNode;
			}
		}

        /// <summary>
        /// Returns the previous sibling tree node.
        /// </summary>
        public new NetworkTreeNode PrevNode
        {
            get
            {
                return base.PrevNode as NetworkTreeNode;
            }
        }

        /// <summary>
        /// Returns the previous visible tree node.
        /// </summary>
        public new NetworkTreeNode PrevVisibleNode
        {
            get
            {
                return base.PrevVisibleNode as NetworkTreeNode;
            }
        }

        /// <summary>
        /// Lets the collection reach the base RadTreeNode view of a node without a cast at every
        /// call.
        /// </summary>
        internal RadTreeNode InternalTreeNode
        {
            get { return this; }
        }

        /// <summary>
        /// Declared private so that callers outside this class cannot reach the underlying
        /// RadTreeView through a NetworkTreeNode reference.
        /// </summary>
        private new RadTreeView TreeView
        {
            get
            {
                return base.TreeView;
            }
        }

		#endregion

		#region Public Methods

        /// <summary>
        /// This does nothing by default; derived node types override it to pick their image index.
        /// </summary>
        public virtual void RefreshImage(bool useLargeImage, bool isViewShowing)
        { }

		#endregion

		#region Protected Methods

        /// <summary>
        /// Called when the child nodes of this node change.
        /// </summary>
        protected internal virtual void OnNodesChanged()
        {
        }

		/// <summary>
		/// Assigns an image to this node.
		/// </summary>
		/// <param name="image">The Image to assign as an image to this node.</param>
		protected void SetImage(Image image)
		{
			// An ImageIndex of -1 means the node already shows an owned Image. The previous image
			// is swapped out first and then disposed, so the control never holds a disposed
			// bitmap.
			if (this.ImageIndex == -1)
			{
				Image tempImage = this.Image;
				this.Image = image;
				if (tempImage != null)
				{
					tempImage.Dispose();
				}
                return;
			}

			// When switching from an indexed image, the image comes from the image list, so it is
			// not disposed here.
			this.ImageIndex = -1;
			this.Image = image;
		}

		#endregion

		#region Internal Members

        /// <summary>
        /// A value of -1 means no index has been assigned.
        /// </summary>
        internal int m_index = -1;

        internal System.Object m_parent;

        internal NetworkTreeController m_controller;

		// Node data
        readonly NetworkTreeNodeCollection m_nodes;

		#region Internal Methods

        /// <summary>
        /// Called when the node leaves its collection. It clears the children first, so the whole
        /// subtree is detached and every descendant's controller reference is dropped.
        /// </summary>
        internal virtual void RemoveNotify()
		{
            m_nodes.Clear();
			m_controller = null;
		}

        #endregion

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases resources used by this element.
		/// </summary>
        public virtual void Dispose()
        {
            // Disposal goes depth-first through the children, then releases this node's owned
            // image; the base class does no disposal work of its own here.
            foreach (NetworkTreeNode child in this.Nodes)
            {
                child.Dispose();
            }
            if (this.ImageIndex == -1)
            {
                Image tempImage = this.Image;
                this.Image = null;
                if (tempImage != null)
                {
                    tempImage.Dispose();
                }
            }
        }

		#endregion
	}
	
	/// <summary>
	/// Represents a collection of NetworkTreeNode objects.
	/// </summary>
	public sealed class NetworkTreeNodeCollection : System.Collections.IList
	{
		#region NetworkTreeNodeCollection overrides

        internal NetworkTreeNode m_treeNode;

        internal Telerik.WinControls.UI.RadTreeNodeCollection m_treeNodeCollection;

		internal NetworkTreeController m_controller;

		/// <summary>
		/// Instantiates an empty NetworkTreeNodeCollection with a handle to owning tree
		/// node.
		/// </summary>
		/// <param name="treeNode">The tree node that owns this collection.</param>
		internal NetworkTreeNodeCollection(NetworkTreeNode treeNode)
        {
            m_treeNode = treeNode;
            m_treeNodeCollection = treeNode.InternalTreeNode.Nodes;
        }

        /// <summary>
        /// This overload is for the root collection, which has no owning node, so the controller is
        /// held directly.
        /// </summary>
        internal NetworkTreeNodeCollection(NetworkTreeController controller, RadTreeNodeCollection rootNodeCollection)
        {
            m_controller = controller;
            m_treeNodeCollection = rootNodeCollection;
        }
		#endregion

		#region Public Methods

        public NetworkTreeNode this[int index]
        {
            get
            {
                return m_treeNodeCollection[index] as NetworkTreeNode;
            }
        }

        public int IndexOf(NetworkTreeNode value)
        {
            return m_treeNodeCollection.IndexOf(value.InternalTreeNode);
        }

        public void AddRange(NetworkTreeNode[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                // Every node gets the controller before it is inserted, so that Controller-based
                // routing applies to nodes added later under it.
                values[i].m_controller = this.Controller;
            }
            // With a controller present, the controller performs the insertion, and the local
            // change notification is skipped.
            if (this.Controller != null)
            {
                this.Controller.AddRange(m_treeNode, values);
                return;
            }
            m_treeNodeCollection.AddRange(values);
            this.OnNodesChanged();
        }

        public int Add(NetworkTreeNode value)
        {
            value.m_controller = Controller;
            // Unlike AddRange, this always inserts directly, even when a controller is set.
            m_treeNodeCollection.Add(value.InternalTreeNode);
            this.OnNodesChanged();
            // Returns the index found after insertion, not the count; a node already present
            // elsewhere in the list would report its first position.
            return IndexOf(value);
        }

        public void Remove(NetworkTreeNode value)
        {
            // The order is remove, notify the owner, then detach the node's subtree, so the owner
            // sees the updated list before the children are cleared.
            m_treeNodeCollection.Remove(value.InternalTreeNode);
            this.OnNodesChanged();
            value.RemoveNotify();
        }

        public bool Contains(NetworkTreeNode value)
        {
            return m_treeNodeCollection.Contains(value.InternalTreeNode);
        }

        public void RemoveAt(Int32 index)
        {
            Remove(this[index]);
        }

        public void Insert(int index, NetworkTreeNode value)
        {
            value.m_controller = this.Controller;
            m_treeNodeCollection.Insert(index, value.InternalTreeNode);
            this.OnNodesChanged();
        }

        public void Clear()
        {
            // Nodes are detached before the underlying list is cleared, because enumeration reads
            // that same list. No change notification is raised here.
            foreach (NetworkTreeNode node in this)
                node.RemoveNotify();
            m_treeNodeCollection.Clear();
        }

        #region Private methods

        private void OnNodesChanged()
		{
            if (m_treeNode != null)
                m_treeNode.OnNodesChanged();
		}

        /// <summary>
        /// A controller set on the collection itself takes precedence; otherwise the owning node's
        /// controller is used; a root collection with neither yields null.
        /// </summary>
        private NetworkTreeController Controller
        {
            get
            {
                if (m_controller != null)
                    return m_controller;
                if (m_treeNode != null)
                    return m_treeNode.m_controller;
                return null;
            }
        }
		#endregion

		#endregion

		#region IList Members

		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return false;
			}
		}

		object System.Collections.IList.this[int index]
		{
			get
			{
				return this[index];
			}

			set
			{
				// Replacing a node by index is rejected, so every insertion goes through Add or
				// Insert.
				throw new NotSupportedException(Cognex.InSight.Controls.Resources.EditControls.TreeNodeCollectionIndexSetterNotSupported);
			}
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			// Values that are not NetworkTreeNode are silently ignored by the non-generic members;
			// Add and IndexOf return -1 for them.
			NetworkTreeNode item = value as NetworkTreeNode;
			if (item != null)
			{
				Insert(index, item);
			}
		}

		int System.Collections.IList.Add(object value)
		{
			NetworkTreeNode item = value as NetworkTreeNode;
			if (item != null)
			{
				return Add(item);
			}
			return -1;
		}

		void System.Collections.IList.Remove(object value)
		{
			NetworkTreeNode item = value as NetworkTreeNode;
			if (item != null)
			{
				Remove(item);
			}
		}

		int System.Collections.IList.IndexOf(object value)
		{
			NetworkTreeNode item = value as NetworkTreeNode;
			if (item != null)
			{
				return IndexOf(item);
			}
			return -1;
		}

		bool System.Collections.IList.Contains(object value)
		{
			NetworkTreeNode item = value as NetworkTreeNode;
			return ((item != null) && Contains(item));
		}

		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		#endregion
		#region ICollection Members

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns a number of nodes in this collecion.
		/// </summary>
        public int Count
		{
			get
			{
				return m_treeNodeCollection.Count;
			}
		}

		/// <summary>
		/// Copies collection nodes into <paramref name="array"/>  starting at <paramref name="index"/> position.
		/// </summary>
		/// <param name="array">Array to copy nodes to.</param>
		/// <param name="index">Starting position in <paramref name="array"/>.</param>
		public void CopyTo(Array array, int index)
		{
			for (int i = 0; i < m_treeNodeCollection.Count; i++)
			{
				// Copies the raw RadTreeNode entries, which may include nodes of other types; the
				// target array must have room for Count items from index.
				array.SetValue(this.m_treeNodeCollection[i], index + i);
			}			
		}

        public void CopyTo(NetworkTreeNode[] array, int index)
        {
            for (int i = 0; i < m_treeNodeCollection.Count; i++)
            {
                // Skips items that are not NetworkTreeNode, so the array may be filled with fewer
                // than Count entries.
                if (this.m_treeNodeCollection[i] is NetworkTreeNode)
                {
                    array[index++] = (NetworkTreeNode)this.m_treeNodeCollection[i];
                }
            }			
        }

		/// <summary>
		/// Returns a sync object for multi-threaded access purposes.
		/// </summary>
		object System.Collections.ICollection.SyncRoot
		{
			get
			{
                return ((System.Collections.ICollection)m_treeNodeCollection).SyncRoot;
			}
		}

		#endregion
		#region IEnumerable Members

		/// <summary>
		/// Returns an enumerator for this collection.
		/// </summary>
		/// <returns>A NetworkTreeNode enumerator object.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
            // Enumerates the underlying RadTreeNode list, so callers casting to NetworkTreeNode
            // should expect only nodes added through this wrapper.
            return m_treeNodeCollection.GetEnumerator();
		}
		#endregion
	}
}
