// Stands in for SharpTreeNode of the ICSharpCode.TreeView library: a node of a tree model with its children, parent,
// expanded/hidden/selected state, text and icon, lazy loading of children, and the drag/copy/delete hooks that a
// node overrides.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace ICSharpCode.TreeView
{
    public class SharpTreeNode : INotifyPropertyChanged
    {
        private SharpTreeNodeCollection _children;
        private bool _isExpanded;
        private bool _isHidden;
        private bool _isSelected;
        private bool _lazyLoading;

        public event PropertyChangedEventHandler PropertyChanged;

        public SharpTreeNode Parent { get; internal set; }

        public SharpTreeNodeCollection Children
        {
            get
            {
                if (_children == null)
                {
                    _children = new SharpTreeNodeCollection(this);
                }
                return _children;
            }
        }

        public virtual object Text => null;

        public virtual object Icon => null;

        public virtual object ToolTip => null;

        public int Level => Parent != null ? Parent.Level + 1 : 0;

        public bool IsRoot => Parent == null;

        public virtual bool ShowExpander => LazyLoading || Children.Any(c => !c.IsHidden);

        public virtual bool CanExpandRecursively => true;

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded == value)
                {
                    return;
                }
                _isExpanded = value;
                if (value)
                {
                    EnsureLazyChildren();
                    OnExpanding();
                }
                else
                {
                    OnCollapsing();
                }
                RaisePropertyChanged(nameof(IsExpanded));
            }
        }

        public bool IsHidden
        {
            get { return _isHidden; }
            set
            {
                if (_isHidden == value)
                {
                    return;
                }
                _isHidden = value;
                RaisePropertyChanged(nameof(IsHidden));
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        /// <summary>Visible when neither the node nor one of its ancestors is hidden.</summary>
        public bool IsVisible
        {
            get
            {
                for (var n = this; n != null; n = n.Parent)
                {
                    if (n.IsHidden)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        public bool LazyLoading
        {
            get { return _lazyLoading; }
            set
            {
                _lazyLoading = value;
                RaisePropertyChanged(nameof(LazyLoading));
                RaisePropertyChanged(nameof(ShowExpander));
            }
        }

        /// <summary>Loads the children once, if they are loaded lazily.</summary>
        public void EnsureLazyChildren()
        {
            if (LazyLoading)
            {
                LazyLoading = false;
                LoadChildren();
            }
        }

        protected virtual void LoadChildren()
        {
            throw new NotSupportedException(GetType().Name + " does not support lazy loading");
        }

        protected virtual void OnExpanding()
        {
        }

        protected virtual void OnCollapsing()
        {
        }

        protected internal virtual void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(ShowExpander));
        }

        public IEnumerable<SharpTreeNode> Descendants()
        {
            foreach (var child in Children)
            {
                yield return child;
                foreach (var d in child.Descendants())
                {
                    yield return d;
                }
            }
        }

        public IEnumerable<SharpTreeNode> DescendantsAndSelf()
        {
            yield return this;
            foreach (var d in Descendants())
            {
                yield return d;
            }
        }

        public IEnumerable<SharpTreeNode> Ancestors()
        {
            for (var n = Parent; n != null; n = n.Parent)
            {
                yield return n;
            }
        }

        public IEnumerable<SharpTreeNode> AncestorsAndSelf()
        {
            for (var n = this; n != null; n = n.Parent)
            {
                yield return n;
            }
        }

        public virtual bool CanDelete()
        {
            return false;
        }

        public virtual void Delete()
        {
            throw new NotSupportedException(GetType().Name + " does not support deletion");
        }

        public virtual void DeleteCore()
        {
            throw new NotSupportedException(GetType().Name + " does not support deletion");
        }

        public virtual bool CanDrag(SharpTreeNode[] nodes)
        {
            return false;
        }

        public virtual void StartDrag(DependencyObject dragSource, SharpTreeNode[] nodes)
        {
            var data = Copy(nodes);
            if (data != null)
            {
                DragDrop.DoDragDrop(dragSource, data, DragDropEffects.All);
            }
        }

        public virtual IDataObject Copy(SharpTreeNode[] nodes)
        {
            throw new NotSupportedException(GetType().Name + " does not support copying");
        }

        public virtual void ActivateItem(RoutedEventArgs e)
        {
        }

        public void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public override string ToString()
        {
            return Text == null ? string.Empty : Text.ToString();
        }
    }

    /// <summary>The children of a node: adding a node sets its parent, removing it clears it.</summary>
    public sealed class SharpTreeNodeCollection : ObservableCollection<SharpTreeNode>
    {
        private readonly SharpTreeNode _parent;

        public SharpTreeNodeCollection(SharpTreeNode parent)
        {
            _parent = parent;
        }

        protected override void InsertItem(int index, SharpTreeNode item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            if (item.Parent != null)
            {
                throw new ArgumentException("The node already has a parent", nameof(item));
            }
            item.Parent = _parent;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, SharpTreeNode item)
        {
            this[index].Parent = null;
            item.Parent = _parent;
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (var node in this)
            {
                node.Parent = null;
            }
            base.ClearItems();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            _parent.OnChildrenChanged(e);
        }
    }
}
