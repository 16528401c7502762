namespace Cognex.Designer.IDE.Controls.ViewModel
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using System.Threading;
	using System.Windows.Data;
	using Cognex.Designer.UI.Utils;
	/// <summary>
	/// Implements a RegisterTreeNode that manages lazy loading of treenode children based on
	/// information provided by a supplied ITreeNodeInfoProvider interface.
	/// </summary>
	public class RegisterTreeNodeViewModel : ViewModelBase
	{
		/// <summary>
		/// Gets the RegisterTreeNodeViewModel group TreeNodeList.
		/// </summary>
		private readonly ObservableCollection<RegisterTreeNodeViewModel> children;
		/// <summary>
		/// Gets the Children of this RegisterTreeNodeViewModel group.
		/// </summary>
		private ListCollectionView children_1;
		/// <summary>
		/// A cached value of IsVisible internal property.
		/// </summary>
		private bool isVisible;
		/// <summary>
		/// A cached value of HasVisibleChild internal property.
		/// </summary>
		private bool hasVisibleChild;
		/// <summary>
		/// Backing property for Parent property.
		/// </summary>
		private RegisterTreeNodeViewModel parent;
		/// <summary>
		/// Backing property for InfoProvider property.
		/// </summary>
		private ITreeNodeInfoProvider info;
		/// <summary>
		/// Backing property for IsExpanded property.
		/// </summary>
		private bool? isExpanded;
		/// <summary>
		/// Info.Name cached for when info is null.
		/// </summary>
		private string infoName;

		/// <summary>
		/// Prevents a default instance of the <see cref="RegisterTreeNodeViewModel" /> class from being created.
		/// Initializes a new instance of the RegisterTreeNode class.
		/// </summary>
		private RegisterTreeNodeViewModel()
		{
			this.children = new ObservableCollection<RegisterTreeNodeViewModel>();
		}

		/// <summary>
		/// Initializes a new folder node of the given name (a path part without a component).
		/// </summary>
		public RegisterTreeNodeViewModel(string name)
			: this(new NamespaceNodeInfoProvider(name))
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RegisterTreeNodeViewModel" /> class.
		/// </summary>
		/// <param name="infoProvider">(required)</param>
		public RegisterTreeNodeViewModel(ITreeNodeInfoProvider infoProvider)
			: this()
		{
			if (infoProvider == null)
				throw new ArgumentNullException();

			// The name is cached before the first assignment so a later null provider can be
			// rebuilt with it.
			this.infoName = infoProvider.Name;
			this.InfoProvider = infoProvider;
		}

		/// <summary>
		/// Gets the children of this RegisterTreeNode.
		/// </summary>
		public ICollectionView Children
		{
			get
			{
				return this.FilteredChildren;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this RegisterTreeNode has visible children.
		/// </summary>
		public bool HasVisibleChildren
		{
			get
			{
				// This is computed live from the children, not from the cached HasVisibleChild
				// flag.
				return this.children.Any(c => c.IsVisible);
			}
		}

		/// <summary>
		/// Internal get the children ListCollectionView.
		/// </summary>
		/// <returns>A ListCollectionView of children.</returns>
		private ListCollectionView FilteredChildren
		{
			get
			{
				if (this.children_1 != null)
					return this.children_1;

				//// Map the children ListCollectionView
				var view = (ListCollectionView)CollectionViewSource.GetDefaultView(this.children);
				// The view is built on first access and cached. Live filtering and sorting re-run
				// when a child raises IsVisible or Name changes, not only when the collection
				// changes.
				view.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
				view.Filter = o => ((RegisterTreeNodeViewModel)o).IsVisible;
				view.IsLiveFiltering = true;
				view.IsLiveSorting = true;
				view.LiveFilteringProperties.Add("IsVisible");
				view.LiveSortingProperties.Add("Name");
				this.children_1 = view;
				return view;
			}
		}

		/// <summary>
		/// Gets or sets the Parent of this RegisterTreeNode.
		/// </summary>
		/// <value>Can be null as only the root node has a null parent.</value>
		public RegisterTreeNodeViewModel Parent
		{
			get
			{
				return this.parent;
			}

			set
			{
				if (this.parent == value)
					return;

				// The new parent is stored before AddChild runs, so that method's call back
				// through child.Parent returns at the equality check.
				var oldParent = Interlocked.Exchange(ref this.parent, value);

				if (oldParent == this.parent)
					return;
				
				if (oldParent != null)
				{
					//// Remove this node from old parent node's child collection.
					oldParent.RemoveChild(this);
				}

				if (this.parent != null)
				{
					//// Add this node to new parent's child collection.
					this.parent.AddChild(this);
				}

				this.OnPropertyChanged("HasParent");
				this.OnPropertyChanged("Level");
			}
		}

		/// <summary>
		/// Gets a value indicating whether the RegisterTreeNode is visible based on its filter state and its visible children state.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				return this.IsComponentVisible || this.HasVisibleChild;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the RegisterTreeNode component is visible.
		/// </summary>
		public bool IsComponentVisible
		{
			get
			{
				return this.isVisible;
			}

			set
			{
				if (this.isVisible == value)
					return;

				this.isVisible = value;

				this.OnPropertyChanged("IsComponentVisible");

				// IsVisible is IsComponentVisible || HasVisibleChild, so while a child is visible
				// it cannot change and the parent needs no update.
				if (!this.hasVisibleChild)
				{
					this.OnPropertyChanged("IsVisible");

					//// update parent's HasVisibleChild state
					this.UpdateVisibility();
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the RegisterTreeNode has any non hidden node in the subtree.
		/// </summary>
		public bool HasVisibleChild
		{
			get
			{
				return this.hasVisibleChild;
			}

			private set
			{
				if (this.hasVisibleChild == value)
					return;
				
				this.hasVisibleChild = value;

				this.OnPropertyChanged("HasVisibleChild");
				
				// If the component itself is visible, IsVisible is unchanged and nothing
				// propagates.
				if (!this.isVisible)
				{
					this.OnPropertyChanged("IsVisible");
					this.UpdateVisibility();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether whether to expand the tree or not.
		/// if null tree is in its default state, meaning subset sorting and filtering not executed yet.
		/// </summary>
		public bool IsExpanded
		{
			get
			{
				// Null, never set, reads as collapsed.
				return this.isExpanded.GetValueOrDefault();
			}

			set
			{
				var original = this.isExpanded;
				// The first assignment from null always raises a change, even for false.
				if (original == value)
					return;

				this.isExpanded = value;
				
				this.OnPropertyChanged("IsExpanded");
			}
		}

		/// <summary>
		/// Gets the text shown for this treeviewitem: its Name.
		/// </summary>
		public string Text => this.Name;

		/// <summary>
		/// Gets the Name of this treeviewitem.
		/// </summary>
		public string Name
		{
			get
			{
				if (this.info != null)
				{
					return this.info.Name;
				}

				return this.infoName;
			}
		}

		/// <summary>
		/// Gets or sets the TreeNodeInfoProvider for this RegisterTreeNode.
		/// </summary>
		public ITreeNodeInfoProvider InfoProvider
		{
			get
			{
				return this.info;
			}

			set
			{
				if (this.info == value)
					return;

				if (this.info != null)
				{
					// The name is cached before Dispose so that Name still answers after the swap.
					this.infoName = this.info.Name;
					this.info.Dispose();
				}

				// A null provider becomes a namespace provider built from the cached name. Info is
				// never null after construction, and RemoveSelfIfNoComponentRemains relies on
				// that.
				this.info = value ?? new NamespaceNodeInfoProvider(this.infoName);

				this.OnPropertyChanged("Info");
				// A replacement with no component on a childless node removes the node from its
				// parent.
				this.RemoveSelfIfNoComponentRemains();
			}
		}

		/// <summary>
		/// Recursively expands the tree to show all descendants of this RegisterTreeNode.
		/// </summary>
		/// <param name="recurse">Whether to expand the tree recursively or when false just expand this node one level.</param>
		public void Expand(bool recurse)
		{
			this.IsExpanded = true;

			if (!recurse)
				return;

			// This includes children hidden by the filter.
			foreach (var child in this.children)
			{
				child.Expand(true);
			}
		}

		/// <summary>
		/// Recursively collapses the tree to hide all descendants of this RegisterTreeNode.
		/// </summary>
		/// <param name="recurse">Whether to collapse the tree recursively or when false just collapse this node one level.</param>
		public void Collapse(bool recurse)
		{
			this.IsExpanded = false;

			if (!recurse)
				return;

			foreach (var child in this.children)
			{
				child.Collapse(true);
			}
		}

		/// <summary>
		/// Adds the given RegisterTreeNode object to this RegisterTreeNode's collection of children.
		/// </summary>
		/// <param name="child">A child RegisterTreeNode object to add.</param>
		/// <returns>True if the child was added; false if it already was a child.</returns>
		public bool AddChild(RegisterTreeNodeViewModel child)
		{
			if (child == null)
				throw new ArgumentNullException(nameof(child));

			if (this.children.Contains(child))
				return false;
			
			this.children.Add(child);
			// The Contains check above ends the mutual calls between AddChild and the Parent
			// setter. Adding an existing child returns false and changes nothing.
			child.Parent = this;
			// Adding can only turn the flag on, so no rescan is needed.
			this.HasVisibleChild = this.HasVisibleChild || child.IsVisible;

			return true;
		}

		/// <summary>
		/// Get the given child from this node.
		/// </summary>
		/// <param name="name">Name of the node.</param>
		/// <returns>RegisterTreeNode for the given name.</returns>
		public RegisterTreeNodeViewModel GetChild(string name)
		{
			// The match ignores case and returns the first match, or null if there is none.
			return this.children.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Removes the given RegisterTreeNode object from this RegisterTreeNode's collection of children.
		/// </summary>
		/// <param name="child">A RegisterTreeNode object.</param>
		/// <returns>True if the Call was successful.</returns>
		public bool RemoveChild(RegisterTreeNodeViewModel child)
		{
			if (!this.children.Remove(child))
				return false;

			if (child.Parent == this)
				child.Parent = null;

			this.RemoveSelfIfNoComponentRemains();
			// Removal may hide the last visible child, so all children are rescanned.
			this.UpdateHasVisibleChild();

			return true;
		}

		/// <summary>
		/// Clears the children of this RegisterTreeNode.
		/// </summary>
		public void RemoveChildren()
		{
			// Snapshot first, because clearing Parent calls back into RemoveChild on this node.
			// After Clear those calls find nothing and return false.
			var names = this.children.ToArray();
			this.children.Clear();
			// Set directly, since no children remain to scan.
			this.HasVisibleChild = false;
			for (int i = 0; i < names.Length; i++)
			{
				names[i].Parent = null;
			}

			this.RemoveSelfIfNoComponentRemains();
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// This disposes the current provider and leaves a namespace provider with the
				// cached name, which can also detach this node.
				this.InfoProvider = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Removes the tree nodes from nodes without any matching components.
		/// </summary>
		/// <returns>True if the call was successful.</returns>
		private bool RemoveSelfIfNoComponentRemains()
		{
			// The root is never removed. Removal cascades upward because the parent's RemoveChild
			// repeats this check.
			if (this.Parent != null && this.info.Component == null && this.children.Count == 0)
			{
				//// Remove empty namespaces.
				this.Parent.RemoveChild(this);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Updates the parent's HasVisibleChild state.
		/// </summary>
		private void UpdateVisibility()
		{
			if (this.Parent == null)
				return;
			// A visible node guarantees its parent has a visible child, but a hidden one forces
			// the parent to rescan, since a sibling may still be visible. The change climbs upward
			// through the HasVisibleChild setter.
			if (this.IsVisible)
				this.Parent.HasVisibleChild = true;
			else
				this.Parent.UpdateHasVisibleChild();
		}

		/// <summary>
		/// Updates internal HasVisibleChild parameter 
		/// </summary>
		private void UpdateHasVisibleChild()
		{
			this.HasVisibleChild = this.children.Any(c => c.IsVisible);
		}
	}
}
