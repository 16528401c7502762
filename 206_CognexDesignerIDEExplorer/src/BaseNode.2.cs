namespace Cognex.Designer.IDE.Explorer
{
	using Cognex.Designer.Core.ObjectModel;
	using Cognex.Designer.UI.Utils;
	using Cognex.Documentation;
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Media;

	/// <summary> Base node in the Explorer </summary>
	public abstract class BaseNode : NotifyObject, IBaseNode, IComparable<IBaseNode>, INotifyPropertyChanged, IHelpProvider
	{
		private bool _isExpanded;
		private bool _isRenaming;
		private bool _isSelected;
		private bool _isVisible;
		private IBaseNode? _parent;
		private string? _renameTempText;
		private Object? _subject;
		private bool _isEnabled = true;
		// Commands
		protected ICommand _executeDefault;
		protected ICommand _executeProperties;
		private readonly object _lockChildren = new object();
		private Object? _renameErrorMessage;
		private ObservableCollection<IBaseNode> _children;
		private string? _removeConfirmationMessage;

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseNode"/> class.
		/// </summary>
		protected BaseNode()
		{
			// Children is created first, because the IsVisible setter below raises change
			// notification on a fully set-up node.
			this.Children = new ObservableCollection<IBaseNode>();
			this._executeDefault = new RelayCommand(this.ExecuteDefault);
			this._executeProperties = new RelayCommand(this.ExecuteProperties);
			this._isEnabled = true;
			this.IsVisible = true;
		}

		/// <summary>
		/// Gets the display text of this node.
		/// </summary>
		public abstract string Text { get; }

		public virtual bool CanRename => false;

		/// <summary>
		/// Gets the child nodes of this node.
		/// </summary>
		public ObservableCollection<IBaseNode> Children
		{
			get => this._children;
			set => this._children = value;
		}

		public virtual double CustomIndex => -1;

		/// <summary>
		/// Gets the default action name for this node
		/// </summary>
		public virtual string? DefaultActionName => null;

		public virtual ICommand DefaultCommand => this._executeDefault;

		public virtual ICommand PropertiesCommand => this._executeProperties;

		public virtual string Description => string.Empty;

		/// <summary>
		/// Gets or sets the parent Node of this node.
		/// </summary>
		public IBaseNode? Parent
		{
			get => this._parent;
			set
			{
				if (this._parent == value)
				{
					return;
				}

				this._parent = value;
				this.OnPropertyChanged(nameof(this.Parent));
				// IsRoot and Level are derived from Parent, so their bindings are refreshed here
				// as well.
				this.OnPropertyChanged(nameof(this.IsRoot));
				this.OnPropertyChanged(nameof(this.Level));
			}
		}

		public virtual string HelpTopic => string.Empty;

		public virtual ImageSource? Icon => null;

		/// <summary>
		/// Gets or sets a value indicating whether [is enabled].
		/// </summary>
		public virtual bool IsEnabled
		{
			get => this._isEnabled;
			set
			{
				if (this._isEnabled == value)
				{
					return;
				}

				this._isEnabled = value;
				this.OnPropertyChanged(nameof(this.IsEnabled));
				// The change is also raised for ToolTip, since subclasses may base the tooltip on
				// IsEnabled.
				this.OnPropertyChanged(nameof(this.ToolTip));
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether this instance is expanded.
		/// </summary>
		public bool IsExpanded
		{
			get => this._isExpanded;
			set
			{
				// A node with no children cannot be expanded. A node also keeps its current
				// expansion state when the setter is called while it has no children.
				if (this.Children.Count == 0)
				{
					return;
				}

				if (this._isExpanded == value)
				{
					return;
				}

				this._isExpanded = value;
				this.OnPropertyChanged(nameof(this.IsExpanded));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is renaming.
		/// </summary>
		public bool IsRenaming
		{
			get => this._isRenaming;
			set
			{
				if (this._isRenaming == value)
				{
					return;
				}

				// The flag is set before the rename work starts, so the Text and validity checks
				// below see the new state.
				this._isRenaming = value;
				if (this._isRenaming)
				{
					// Starting a rename seeds the edit box with the current Text.
					this.RenameTempText = this.Text;
				}
				else
				{
					// Ending a rename commits through OnEndRename only when IsRenameValid is true.
					// Either way the error message is cleared.
					if (this.IsRenameValid)
					{
						this.OnEndRename();
					}

					this.RenameErrorMessage = null;
				}

				this.OnPropertyChanged(nameof(this.IsRenaming));
			}
		}

		public virtual bool IsRenameValid => true;

		/// <summary>
		/// Gets a value indicating whether this instance is root.
		/// </summary>
		public bool IsRoot => this.Parent == null;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is selected.
		/// </summary>
		public bool IsSelected
		{
			get => this._isSelected;
			set
			{
				if (this._isSelected == value)
				{
					return;
				}

				this._isSelected = value;
				this.OnPropertyChanged(nameof(this.IsSelected));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is visible.
		/// </summary>
		public bool IsVisible
		{
			get => this._isVisible;
			set
			{
				if (this._isVisible == value)
				{
					return;
				}

				this._isVisible = value;
				this.OnPropertyChanged(nameof(this.IsVisible));
			}
		}

		public int Level
		{
			get
			{
				IBaseNode? parent = this.Parent;
				int count = 0;
				// Level counts ancestors. A root node is 0 and its children are 1.
				while (parent != null)
				{
					count++;
					parent = parent.Parent;
				}

				return count;
			}
		}

		/// <summary>
		/// Gets or sets the rename temp text.
		/// </summary>
		public string? RenameTempText
		{
			get => this._renameTempText;
			set
			{
				if (this._renameTempText != value)
				{
					this._renameTempText = value;
					this.OnPropertyChanged(nameof(this.RenameTempText));
					// The validity check depends on the edited text, so the view is told to
					// re-read IsRenameValid.
					this.OnPropertyChanged(nameof(this.IsRenameValid));
				}
			}
		}

		public virtual string? RemoveConfirmationMessage
		{
			get => this._removeConfirmationMessage;
			protected set => this._removeConfirmationMessage = value;
		}

		public virtual bool ShowRename => this.CanRename;

		/// <summary>
		/// Gets the <see cref="Object"/> associated with this node.
		/// </summary>
		public Object? Subject
		{
			get => this._subject;
			set
			{
				// OnSubjectChanging runs before the field changes and OnSubjectChanged after it.
				// They run even when the value is the same.
				this.OnSubjectChanging();
				this._subject = value;
				this.OnSubjectChanged();
				this.OnPropertyChanged(() => this.Subject);
			}
		}

		public virtual Object? ToolTip
		{
			get
			{
				if (this.IsRenaming)
				{
					// While renaming, the tooltip shows the rename error, which may be null,
					// instead of the description.
					return this.RenameErrorMessage;
				}
				if (string.IsNullOrEmpty(this.Description))
				{
					return null;
				}
				return this.Description;
			}
		}

		public virtual Object? RenameErrorMessage
		{
			get => this._renameErrorMessage;
			protected set
			{
				this._renameErrorMessage = value;
				this.OnPropertyChanged(nameof(this.RenameErrorMessage));
				this.OnPropertyChanged(nameof(this.ToolTip));
			}
		}

		/// <summary>
		/// Adds a child node to this node.
		/// </summary>
		/// <param name="child"></param>
		public virtual void AddChild(IBaseNode child)
		{
			// Off the UI thread the call is re-queued to the dispatcher with BeginInvoke and this
			// call returns at once, so the child is not yet in Children when AddChild returns to a
			// worker thread.
			if (this.ExecuteOnUiThread(() => this.AddChild(child)))
			{
				return;
			}

			lock (this._lockChildren)
			{
				if (this.CanHaveChildren())
				{
					child.Parent = this;
					// Parent is set before the index is computed, because the child's CompareTo
					// may depend on its parent, for example through Level or ToString.
					var index = this.GetChildRegularIndex(child);
					// Insert at the computed position keeps Children sorted, so callers must add
					// through AddChild rather than through Children directly.
					this.Children.Insert(index, child);
				}
			}
		}

		public virtual bool CanDelete() => false;

		public virtual bool CanDrag() => false;

		public virtual bool CanDrop(DragEventArgs e)
		{
			if (!this.IsEnabled)
			{
				return false;
			}

			if (!this.CanHaveChildren())
			{
				return false;
			}

			// Data that is not in the multi-drag format is accepted here and left to Drop to
			// handle.
			if (!e.Data.GetDataPresent(FormatInfo.MultiDragFormat))
			{
				return true;
			}

			var potentialParents = DropDataFormat.GetBaseNodeList(e.Data);
			// A drop is refused when any dragged node is this node, is a direct child of it, or is
			// an ancestor of it, since a node cannot be dropped into itself or into its own
			// subtree.
			if (potentialParents.Any(this.CheckIfContainsParentOrIsThisNode))
			{
				return false;
			}

			return true;
		}

		public virtual bool CanHaveChildren() => false;

		public virtual bool CanRemove() => true;

		public bool CheckIfNodeIsAncestor(IBaseNode node)
		{
			IBaseNode current = this;
			do
			{
				if (current.Equals(node))
				{
					return true;
				}

				if (current.IsRoot)
				{
					return false;
				}

				current = current.Parent;
			}
			while (!current.IsRoot);

			return current.Equals(node);
		}

		public bool CheckIfNodeIsDescendent(IBaseNode node)
		{
			return node.CheckIfNodeIsAncestor(this);
		}

		/// <summary>
		/// when calling sort
		/// </summary>
		/// <param name="other"></param>
		/// <returns>Returns -1 if this should be higher up in list else returns 1 if
		/// this should be placed lower down the list</returns>
		public virtual int CompareTo(IBaseNode other)
		{
			// Ordering is by three keys in turn: nodes that can have children first, then
			// CustomIndex, then Text by the current culture.
			var groupResult = this.CompareGroupIndexDefault(other);
			if (groupResult != 0)
			{
				return groupResult;
			}

			var sequenceResult = this.CompareSequence(other);
			return sequenceResult != 0
				? sequenceResult
				: string.Compare(this.Text, other.Text, StringComparison.CurrentCulture);
		}

		public virtual void Delete()
		{
		}

		public virtual void Drop(DragEventArgs e)
		{
		}

		public virtual void ExecuteDefaultAction()
		{
		}

		/// <summary>
		/// Finds the nearest ancestor.
		/// </summary>
		/// <param name="matchCondition">Condition that the ancestor must meet</param>
		/// <returns></returns>
		public IBaseNode? FindAncestor(Func<IBaseNode, bool> matchCondition)
		{
			IBaseNode current = this;
			while (!current.IsRoot)
			{
				if (matchCondition(current))
				{
					return current;
				}

				current = current.Parent;
			}

			return matchCondition(current) ? current : null;
		}

		public string GetHelpTopic()
		{
			return this.HelpTopic;
		}

		/// <summary>
		/// Gets the path to node.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns></returns>
		public string? GetPathToNode(IBaseNode node)
		{
			// Both paths come from ToString, which joins the Text values from the root with '/'.
			string fullPath = node.ToString();
			string thisNodeFullPath = this.ToString();
			if (thisNodeFullPath.Length > fullPath.Length)
			{
				return null;
			}

			// For example, this "A/B" and node "A/B/C" give "/C". The prefix is not checked, so an
			// unrelated node of equal or greater length still has characters cut from its start.
			return fullPath.Remove(startIndex: 0, count: thisNodeFullPath.Length);
		}

		/// <summary>
		/// Moves this node under the target node.
		/// </summary>
		/// <param name="target"></param>
		public virtual void MoveTo(IBaseNode target)
		{
			if (this.ExecuteOnUiThread(() => this.MoveTo(target)))
			{
				return;
			}

			lock (this._lockChildren)
			{
				// Remove from old parent
				Parent?.RemoveChild(this);

				// Add to new parent
				target.AddChild(this);
				this.Parent = target;
			}
		}

		public virtual void OnEndRename()
		{
		}

		/// <summary>
		///  Removes itself and every child from the treeview.
		/// </summary>
		public void Remove()
		{
			if (this.ExecuteOnUiThread(this.Remove))
			{
				return;
			}

			lock (this._lockChildren)
			{
				this.Parent?.RemoveChild(this);

				// Iterate down
				var descendents = this.Children.ToArray();
				for (var i = 0; i < descendents.Length; i++)
				{
					var child = descendents[i];
					child.Remove();
				}
			}

			// Null out our Subject
			this.Subject = null;
		}

		/// <summary>
		/// Removes the child specified from this node.
		/// </summary>
		/// <param name="child"></param>
		public virtual void RemoveChild(IBaseNode child)
		{
			if (this.ExecuteOnUiThread(() => this.RemoveChild(child)))
			{
				return;
			}

			lock (this._lockChildren)
			{
				this.Children.Remove(child);
			}
		}

		public virtual bool RemoveRequiresConfirmation()
		{
			return true;
		}

		public void ReOrderChild(IBaseNode child)
		{
			if (this.ExecuteOnUiThread(() => this.ReOrderChild(child)))
			{
				return;
			}

			lock (this._lockChildren)
			{
				if (!this.Children.Contains(child))
				{
					return;
				}

				var newIndex = this.GetChildRegularIndex(child);
				// The index is computed with the child skipped, so it is valid after the removal
				// below. It is always less than Count because it counts only the other children.
				if (this.Children[newIndex] != child)
				{
					// remove it first
					if (!this.Children.Remove(child))
					{
						// failed to remove it, leave
						return;
					}

					// This is the same index that was computed before the removal, for the reason
					// given above.
					this.Children.Insert(newIndex, child);
				}

				return;
			}
		}

		public virtual void StartRename()
		{
			if (!this.CanRename)
			{
				return;
			}

			this.IsRenaming = true;
		}

		public override string ToString()
		{
			if (this.IsRoot)
			{
				return this.Text;
			}

			var parent = this.Parent;
			var prepend = parent?.ToString();
			// The path uses AltDirectorySeparatorChar, which is '/' on Windows, whatever the
			// platform's main separator.
			return prepend + Path.AltDirectorySeparatorChar + this.Text;
		}

		/// <summary>
		/// Override when sub-classes needs to react to changes in subject.
		/// </summary>
		protected virtual void OnSubjectChanged()
		{
		}

		/// <summary>
		/// Override when sub-classes need to react to changes in subject.
		/// </summary>
		protected virtual void OnSubjectChanging()
		{
		}

		/// <summary>
		/// Default behavior is to do nothing.
		/// </summary>
		protected virtual void ExecuteOpenProperties()
		{
		}

		/// <summary>
		/// Nodes that can have children are placed before nodes that cannot.
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private int CompareGroupIndexDefault(IBaseNode c)
		{
			if (this.CanHaveChildren() && !c.CanHaveChildren())
			{
				return -1;
			}

			if (c.CanHaveChildren() && !this.CanHaveChildren())
			{
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// Returns the position of c among the other children. c itself is skipped, so a child that
		/// is already in the list does not count against its own position. For example, if the
		/// children compare as A, B, D and c sorts between B and D, the index is 2.
		/// </summary>
		private int GetChildRegularIndex(IBaseNode c)
		{
			var index = 0;

			// search children by sequence order
			foreach (var child in this.Children)
			{
				if (c == child)
				{
					continue;
				}

				// The scan stops at the first child that sorts after c. This relies on Children
				// already being sorted, and c goes after any children that compare equal to it.
				if (child.CompareTo(c) > 0)
				{
					break;
				}

				index++;
			}

			return index;
		}

		/// <summary>
		///  run action on UI thread
		/// </summary>
		/// <param name="c">action</param>
		/// <returns>false if action is not delegated to UI thread and could be performed by
		/// the calling thread</returns>
		private bool ExecuteOnUiThread(Action c)
		{
			Application app = Application.Current;

			// if we are running on a different thread than the UI thread
			// get back onto it
			if (app != null)
			{
				if (!app.Dispatcher.CheckAccess())
				{
					// BeginInvoke is asynchronous, so the caller gets no result and no exception
					// from the queued action.
					app.Dispatcher.BeginInvoke(c);
					return true;
				}
			}

			return false;
		}

		private void ExecuteDefault(object c)
		{
			this.ExecuteDefaultAction();
		}

		private void ExecuteProperties(object c)
		{
			// open properties, save object behind focused so that when popup pops up, focus can be restored
			IInputElement focusBackup = Keyboard.FocusedElement;
			this.ExecuteOpenProperties();

			// restore focus
			if (Keyboard.FocusedElement != focusBackup)
			{
				focusBackup?.Focus();
			}
		}
		private int CompareSequence(IBaseNode c)
		{
			// A CustomIndex of zero or more marks an explicit position, and -1 is the default. Two
			// indices within 1e-10 of each other count as equal, so they fall through to the Text
			// comparison.
			if (this.CustomIndex >= 0)
			{
				if (Math.Abs(c.CustomIndex - this.CustomIndex) < 0.0000000001)
				{
					return 0;
				}

				// The lower CustomIndex sorts first. For example, 1.0 sorts before 2.5.
				return c.CustomIndex < 0 || c.CustomIndex > this.CustomIndex ? -1 : 1;
			}

			if (c.CustomIndex >= 0)
			{
				return 1;
			}

			return 0;
		}

		private bool CheckIfContainsParentOrIsThisNode(IBaseNode c)
		{
			if (c == this || c.Parent == this)
			{
				return true;
			}

			return c.CheckIfNodeIsDescendent(this);
		}
	}
}
