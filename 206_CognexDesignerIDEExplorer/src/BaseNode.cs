/*
 * Serves as the abstract base for nodes in an explorer tree: it holds a parent link, an observable
 * child list kept in sorted order, and UI state flags (expanded, selected, renaming, visible,
 * enabled) that raise property-change notifications. Children are placed at the position found by
 * CompareTo, which puts nodes that can hold children before those that cannot, then nodes with a
 * non-negative CustomIndex, then orders by Text. Each tree-editing method first calls
 * WpfApplication.TryBeginInvokeOnDispatcher with itself; when that returns true it returns at
 * once, otherwise it does the work under the node's own lock. Renaming runs from StartRename
 * through IsRenaming, which seeds RenameTempText and, on leaving, commits through OnEndRename.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;

using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;

using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq.Expressions;

namespace Cognex.Designer.IDE.Explorer
{
    public abstract class BaseNode : NotifyObject, IBaseNode
    {
        private bool isExpanded;

        private bool isRenaming;
        private bool isSelected;
        private IBaseNode parent;
        private string renameTempText;
        private object subject;
        private bool visible = true;
        private bool isEnabled = true;

        protected ICommand _executeDefault;
        protected ICommand _executeProperties;

        /// <summary>
        /// Per-node lock guarding this node's Children; MoveTo and Remove hold it while calling
        /// into other nodes, which take their own locks.
        /// </summary>
        private readonly object m_lock = new object();

        private object renameErrorMessage;

        /// <summary>
        /// Kept sorted by inserting through GetInsertChildIndex; the Children setter swaps the list
        /// without raising a change notification.
        /// </summary>
        private ObservableCollection<IBaseNode> children;

        private string removeConfirmationMessage;

        protected BaseNode()
        {
            // Both commands wrap private handlers that ignore the command parameter and forward to
            // overridable methods.
            _executeProperties = new RelayCommand(this.ExecuteProperties);
            _executeDefault = new RelayCommand(this.ExecuteDefault);
            this.Children = new ObservableCollection<IBaseNode>();

        }

        public virtual bool CanRename
        {
            get { return false; }
        }

        public ObservableCollection<IBaseNode> Children
        {
            get { return this.children; }
            set { this.children = value; }
        }

        /// <summary>
        /// A negative value means no custom index; nodes with a non-negative index sort before
        /// those without, lower values first (see CompareUsingCustomIndex).
        /// </summary>
        public virtual double CustomIndex
        {
            get
            {
                return -1;
            }
        }

        public virtual string DefaultActionName
        {
            get { return null; }
        }

        public virtual ICommand DefaultCommand
        {
            get { return this._executeDefault; }
        }

        public virtual ICommand PropertiesCommand
        {
            get { return this._executeProperties; }
        }

        public virtual string Description
        {
            get
            {
                return string.Empty;
            }
        }

        public IBaseNode Parent
        {
            get { return this.parent; }

            set
            {
                // IsRoot and Level are both derived from Parent, so their notifications are raised
                // here too.
                if (this.parent != value)
                {
                    this.parent = value;
                    this.OnPropertyChanged("Parent");
                    this.OnPropertyChanged("IsRoot");
                    this.OnPropertyChanged("Level");
                }
            }
        }

        public virtual string HelpTopic
        {
            get { return string.Empty; }
        }

        public virtual ImageSource Icon
        {
            get { return null; }
        }

        public virtual bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }

            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                    this.OnPropertyChanged("ToolTip");
                }
            }
        }

        public bool IsExpanded
        {
            get { return this.isExpanded; }

            set
            {
                // Any set, even to false, is ignored while Children is empty, so a node that loses
                // all its children keeps its previous IsExpanded value.
                if (this.Children.Count == 0)
                {
                    return;
                }

                if (this.isExpanded == value)
                {
                    return;
                }

                this.isExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }

        public bool IsRenaming
        {
            get { return this.isRenaming; }

            set
            {
                if (this.isRenaming == value)
                {
                    return;
                }

                this.isRenaming = value;

                // Entering rename copies the current Text into the edit buffer; leaving calls
                // OnEndRename only when IsRenameValid is true, and clears the error message in
                // both cases.
                if (this.isRenaming)
                {
                    this.RenameTempText = this.Text;
                }
                else
                {
                    if (this.IsRenameValid)
                    {
                        this.OnEndRename();
                    }

                    this.RenameErrorMessage = null;
                }

                this.OnPropertyChanged("IsRenaming");
            }
        }

        public virtual bool IsRenameValid
        {
            get { return true; }
        }

        public bool IsRoot
        {
            get { return this.Parent == null; }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }

            set
            {
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsVisible
        {
            get { return this.visible; }

            set
            {
                if (this.visible == value)
                {
                    return;
                }

                this.visible = value;
                this.OnPropertyChanged("IsVisible");
            }
        }

        public int Level
        {
            get
            {
                // Counts ancestors by walking Parent links, so a root is 0 and a child of the root
                // is 1; it is recomputed on each read.
                int level = 0;
                IBaseNode parentNode = this.Parent;

                while (parentNode != null)
                {
                    ++level;
                    parentNode = parentNode.Parent;
                }

                return level;
            }
        }

        public string RenameTempText
        {
            get { return this.renameTempText; }

            set
            {
                if (this.renameTempText != value)
                {
                    this.renameTempText = value;
                    this.OnPropertyChanged("RenameTempText");
                    this.OnPropertyChanged("Text");
                }
            }
        }

        public virtual string RemoveConfirmationMessage
        {
            get { return this.removeConfirmationMessage; }
            protected set { this.removeConfirmationMessage = value; }
        }

        public virtual bool ShowRename
        {
            get { return this.CanRename; }
        }

        public object Subject
        {
            get { return this.subject; }

            set
            {
                // Unlike the other setters, this runs both hooks and the notification even when
                // the value does not change; OnSubjectChanging still sees the old subject.
                this.OnSubjectChanging();
                this.subject = value;
                this.OnSubjectChanged();

                this.OnPropertyChanged(() => this.Subject);
            }
        }

        public abstract string Text { get; }

        public virtual object ToolTip
        {
            get
            {
                // While renaming, the tooltip shows the rename error, which may be null; otherwise
                // it shows Description when that is non-empty.
                if (this.IsRenaming)
                {
                    return this.RenameErrorMessage;
                }

                if (!string.IsNullOrEmpty(this.Description))
                {
                    return this.Description;
                }

                return null;
            }
        }

        public virtual object RenameErrorMessage
        {
            get { return this.renameErrorMessage; }

            protected set
            {
                this.renameErrorMessage = value;
                this.OnPropertyChanged("RenameErrorMessage");
                this.OnPropertyChanged("ToolTip");
            }
        }

        public virtual void AddChild(IBaseNode child)
        {
            // If the call is re-posted to the dispatcher, the child is added later and not before
            // this method returns.
            if (WpfApplication.TryBeginInvokeOnDispatcher(() => this.AddChild(child)))
            {
                return;
            }
            lock (this.m_lock)
            {
                // When this node cannot hold children, the child is neither inserted nor given
                // this node as Parent.
                if (this.CanHaveChildren())
                {
                    // Parent is set before computing the index so the child is fully attached when
                    // it enters the collection.
                    child.Parent = this;
                    int index = this.GetInsertChildIndex(child);
                    this.Children.Insert(index, child);
                    return;
                }
            }
        }

        public virtual bool CanDelete()
        {
            return false;
        }

        public virtual bool CanDrag()
        {
            return false;
        }

        public virtual bool CanDrop(DragEventArgs e)
        {
            if (!IsEnabled)
            {
                return false;
            }
            if (!this.CanHaveChildren())
            {
                return false;
            }
            // For dragged nodes, the drop is refused if any of them is this node, is already a
            // direct child of it, or is this node or one of its ancestors, which stops a node
            // being dropped into its own subtree; any other data format is accepted.
            if (e.Data.GetDataPresent(Constants.MimeTypeBaseNodeArray))
            {
                return !DropDataFormat.GetBaseNodeList(e.Data).Any((c) => c == this || c.Parent == this || c.CheckIfNodeIsDescendent(this) == true);
            }
            return true;
        }

        public virtual bool CanHaveChildren()
        {
            return false;
        }

        public virtual bool CanRemove()
        {
            return true;
        }

        public bool CheckIfNodeIsAncestor(IBaseNode node)
        {
            // Walks upward from this node, so the result is true when node is this node itself or
            // any ancestor; the walk ends at the root.
            IBaseNode pt = this;

            do
            {
                if (pt.Equals(node))
                {
                    return true;
                }

                if (pt.IsRoot)
                {
                    return false;
                }

                pt = pt.Parent;
            }
            while (pt != null);

            return false;
        }

        public bool CheckIfNodeIsDescendent(IBaseNode node)
        {
            // Delegates to the other node, so the result is true when node is this node or lies
            // anywhere beneath it.
            return node.CheckIfNodeIsAncestor(this);
        }

        public virtual int CompareTo(IBaseNode other)
        {
            // Sort order: nodes that can hold children come first, then the custom index decides,
            // then Text by current culture. For example, a container "B" sorts before a leaf "A",
            // and two leaves with indexes 2 and 5 sort 2 first whatever their text.
            int typeComparisonResult = CompareType(other);

            if (typeComparisonResult != 0)
            {
                return typeComparisonResult;
            }

            int customIndexComparisonResult = CompareUsingCustomIndex(other);

            if (customIndexComparisonResult != 0)
            {
                return customIndexComparisonResult;
            }

            return string.Compare(this.Text, other.Text, StringComparison.CurrentCulture);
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
        /// Tests this node first and then each parent, up to and including the root.
        /// </summary>
        public IBaseNode FindAncestor(Func<IBaseNode, bool> matchCondition)
        {
            IBaseNode current = this;
            while (current.IsRoot == false)
            {
                if (matchCondition(current))
                {
                    return current;
                }
                current = current.Parent;
            }

            // The loop stops before testing the root, so the root is tested here; null is returned
            // when no node on the chain matches.
            return matchCondition(current) ? current : null;
        }

        public string GetHelpTopic()
        {
            return this.HelpTopic;
        }

        public string GetPathToNode(IBaseNode node)
        {
            var currentPath = this.ToString();
            var pathName = node.ToString();
            // Only the lengths are compared and the prefix is removed by length. For example, this
            // "Root/A" (6 chars) and node "Root/A/B" give "/B"; a longer path on this node gives
            // null.
            return currentPath.Length > pathName.Length ? null : pathName.Remove(0, currentPath.Length);
        }

        public virtual void MoveTo(IBaseNode target)
        {

            if (WpfApplication.TryBeginInvokeOnDispatcher(() => this.MoveTo(target)))
            {
                return;
            }

            lock (this.m_lock)
            {
                // The node is detached from its old parent before being added to target.
                var p = this.Parent;
                if (p != null)
                {
                    p.RemoveChild(this);
                }

                target.AddChild(this);

                // Parent is set to target even when target's AddChild did not insert the node
                // because it cannot hold children.
                this.Parent = target;
            }
        }

        public virtual void OnEndRename()
        {
        }

        public void Remove()
        {
            if (WpfApplication.TryBeginInvokeOnDispatcher(new Action(this.Remove)))
            {
                return;
            }

            lock (this.m_lock)
            {
                // Parent must be set, since RemoveChild is called on it directly; on a root node
                // this throws.
                this.Parent.RemoveChild(this);
                // Each child's Remove takes it out of this Children, so the loop walks a snapshot
                // array instead of the live collection.
                var childNodes = this.Children.ToArray();
                for (int i = 0; i < childNodes.Length; ++i)
                {
                    childNodes[i].Remove();
                }
            }

            // Clearing Subject happens outside the lock and runs the subject-change hooks for this
            // node.
            this.Subject = null;
        }

        public virtual void RemoveChild(IBaseNode child)
        {
            if (WpfApplication.TryBeginInvokeOnDispatcher(() => this.RemoveChild(child)))
            {
                return;
            }

            lock (this.m_lock)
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
            if (WpfApplication.TryBeginInvokeOnDispatcher(() => this.ReOrderChild(child)))
            {
                return;
            }

            lock (this.m_lock)
            {
                if (this.Children.Contains(child) == false)
                {
                    return;
                }

                // GetInsertChildIndex skips the child itself, so the index counts only the other
                // children and stays below Children.Count. For example, [A, X, C] where X now
                // reads "D" gives index 2, Children[2] is C, and the move yields [A, C, D].
                var index = GetInsertChildIndex(child);
                if (this.Children[index] == child)
                {
                    return;
                }

                if (this.Children.Remove(child))
                {
                    this.Children.Insert(index, child);
                }
            }
        }

        public virtual void StartRename()
        {
            if (this.CanRename)
            {
                this.IsRenaming = true;
            }
        }

        public override string ToString()
        {
            if (this.IsRoot)
            {
                return this.Text;
            }

            var parent = this.Parent;
            // Builds a slash-separated path from the root down, such as "Root/A/B"; a root returns
            // just its Text.
            return (parent != null ? parent.ToString() : null) + Path.AltDirectorySeparatorChar + this.Text;
        }

        protected virtual void OnSubjectChanged()
        {

        }

        protected virtual void OnSubjectChanging()
        {

        }

        protected virtual void ExecuteOpenProperties()
        {

        }

        private int CompareUsingCustomIndex(IBaseNode c)
        {
            if (this.CustomIndex >= 0)
            {
                // Indexes closer than 1e-10 count as equal, so double rounding does not reorder
                // nodes.
                if (Math.Abs(c.CustomIndex - this.CustomIndex) < 0.0000000001d)
                {
                    return 0;
                }
                else if (c.CustomIndex < 0 || c.CustomIndex > this.CustomIndex)
                {
                    // This node comes first when the other has no index or a larger one.
                    return -1;
                }
                return 1;
           }
            else if (c.CustomIndex >= 0)
            {
                // This node has no index but the other does, so the other sorts first.
                return 1;
            }
            return 0;
        }

        private int CompareType(IBaseNode c)
        {
            // Returns -1 when only this node can hold children and 1 when only the other can, so
            // containers are listed before leaves.
            if (this.CanHaveChildren())
            {
                if (c.CanHaveChildren())
                {
                    return 0;
                }

                return -1;
            }

            if (c.CanHaveChildren())
            {
                return 1;
            }

            return 0;
        }

        private int GetInsertChildIndex(IBaseNode c)
        {
            // Assumes Children is already sorted: it counts leading items that compare less than
            // or equal to c and stops at the first greater one, so c goes after its equals. For
            // example, leaves [A, C] and new leaf B give index 1.
            int index = 0;

            foreach (var item in this.Children)
            {
                // Skipping c itself lets ReOrderChild use this for a child already in the list.
                if (c != item)
                {
                    if (item.CompareTo(c) <= 0)
                    {
                        ++index;
                        continue;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return index;
        }

        private void ExecuteDefault(object obj)
        {
            this.ExecuteDefaultAction();
        }

        private void ExecuteProperties(object obj)
        {
            // Opening properties may move keyboard focus; it is put back on the element that had
            // focus before, if focus changed.
            var previouslyFocusedElement = Keyboard.FocusedElement;

            this.ExecuteOpenProperties();

            if (previouslyFocusedElement != null && Keyboard.FocusedElement != previouslyFocusedElement)
            {
                previouslyFocusedElement.Focus();
            }
        }
    }
}
