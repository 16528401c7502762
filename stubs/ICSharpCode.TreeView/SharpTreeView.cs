// Stands in for SharpTreeView of the ICSharpCode.TreeView library: a ListView that shows a tree of SharpTreeNodes as
// a flat list of the visible nodes (the root's descendants whose ancestors are expanded), rebuilt as nodes are
// expanded, hidden, added or removed.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ICSharpCode.TreeView
{
    public class SharpTreeView : ListView
    {
        public static readonly DependencyProperty RootProperty = DependencyProperty.Register(
            nameof(Root), typeof(SharpTreeNode), typeof(SharpTreeView), new FrameworkPropertyMetadata(null, OnRootOrShowRootChanged));

        public static readonly DependencyProperty ShowRootProperty = DependencyProperty.Register(
            nameof(ShowRoot), typeof(bool), typeof(SharpTreeView), new FrameworkPropertyMetadata(true, OnRootOrShowRootChanged));

        private readonly ObservableCollection<SharpTreeNode> _flat = new ObservableCollection<SharpTreeNode>();
        private readonly List<SharpTreeNode> _watched = new List<SharpTreeNode>();

        public SharpTreeView()
        {
            ItemsSource = _flat;
        }

        public SharpTreeNode Root
        {
            get { return (SharpTreeNode)GetValue(RootProperty); }
            set { SetValue(RootProperty, value); }
        }

        public bool ShowRoot
        {
            get { return (bool)GetValue(ShowRootProperty); }
            set { SetValue(ShowRootProperty, value); }
        }

        /// <summary>The selected nodes without those whose ancestor is selected too.</summary>
        public IEnumerable<SharpTreeNode> GetTopLevelSelection()
        {
            var selection = SelectedItems.OfType<SharpTreeNode>().ToList();
            var set = new HashSet<SharpTreeNode>(selection);
            return selection.Where(n => !n.Ancestors().Any(set.Contains));
        }

        public void FocusNode(SharpTreeNode node)
        {
            foreach (var a in node.Ancestors())
            {
                a.IsExpanded = true;
            }
            ScrollIntoView(node);
            SelectedItem = node;
        }

        private static void OnRootOrShowRootChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((SharpTreeView)d).Rebuild();
        }

        private void Rebuild()
        {
            foreach (var n in _watched)
            {
                n.PropertyChanged -= OnNodePropertyChanged;
                n.Children.CollectionChanged -= OnChildrenChanged;
            }
            _watched.Clear();
            _flat.Clear();
            var root = Root;
            if (root == null)
            {
                return;
            }
            if (ShowRoot)
            {
                Add(root, true);
            }
            else
            {
                Watch(root);
                root.EnsureLazyChildren();
                foreach (var child in root.Children)
                {
                    Add(child, true);
                }
            }
        }

        private void Add(SharpTreeNode node, bool shown)
        {
            Watch(node);
            if (!shown || node.IsHidden)
            {
                return;
            }
            _flat.Add(node);
            if (node.IsExpanded)
            {
                foreach (var child in node.Children)
                {
                    Add(child, true);
                }
            }
        }

        private void Watch(SharpTreeNode node)
        {
            node.PropertyChanged += OnNodePropertyChanged;
            node.Children.CollectionChanged += OnChildrenChanged;
            _watched.Add(node);
        }

        private void OnNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SharpTreeNode.IsExpanded) || e.PropertyName == nameof(SharpTreeNode.IsHidden))
            {
                Rebuild();
            }
        }

        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebuild();
        }
    }
}
