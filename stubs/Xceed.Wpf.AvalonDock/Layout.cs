// Stands in for the layout model of AvalonDock (Xceed.Wpf.AvalonDock.Layout): a LayoutRoot holds a tree of panels
// and panes (anchorable panes of tool windows, document panes of documents), the floating windows and the hidden
// anchorables; every element knows its parent and root. Contents can float (into a floating window) and dock back.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public interface ILayoutElement : INotifyPropertyChanged
    {
        ILayoutContainer Parent { get; }

        ILayoutRoot Root { get; }
    }

    public interface ILayoutContainer : ILayoutElement
    {
        IEnumerable<ILayoutElement> Children { get; }

        int ChildrenCount { get; }

        void RemoveChild(ILayoutElement element);

        void ReplaceChild(ILayoutElement oldElement, ILayoutElement newElement);
    }

    public interface ILayoutPane : ILayoutContainer
    {
    }

    public interface ILayoutPanelElement : ILayoutElement
    {
    }

    public interface ILayoutRoot
    {
        DockingManager Manager { get; }

        LayoutPanel RootPanel { get; }

        ObservableCollection<LayoutFloatingWindow> FloatingWindows { get; }

        ObservableCollection<LayoutAnchorable> Hidden { get; }
    }

    public interface ILayoutUpdateStrategy
    {
        bool BeforeInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableToShow, ILayoutContainer destinationContainer);

        void AfterInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableShown);

        bool BeforeInsertDocument(LayoutRoot layout, LayoutDocument anchorableToShow, ILayoutContainer destinationContainer);

        void AfterInsertDocument(LayoutRoot layout, LayoutDocument anchorableShown);
    }

    public abstract class LayoutElement : DependencyObject, ILayoutElement
    {
        private ILayoutContainer _parent;

        public event PropertyChangedEventHandler PropertyChanged;

        public ILayoutContainer Parent
        {
            get { return _parent; }
            set
            {
                if (_parent == value)
                {
                    return;
                }
                _parent = value;
                RaisePropertyChanged(nameof(Parent));
                RaisePropertyChanged(nameof(Root));
            }
        }

        public ILayoutRoot Root
        {
            get
            {
                ILayoutElement element = this;
                while (element != null)
                {
                    if (element is ILayoutRoot root)
                    {
                        return root;
                    }
                    element = element.Parent;
                }
                return null;
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            (Root as LayoutRoot)?.OnLayoutChanged();
        }
    }

    /// <summary>A container whose children (of type T) get it as their parent.</summary>
    public abstract class LayoutGroup<T> : LayoutElement, ILayoutContainer where T : class, ILayoutElement
    {
        private readonly ObservableCollection<T> _children = new ObservableCollection<T>();

        protected LayoutGroup()
        {
            _children.CollectionChanged += OnChildrenCollectionChanged;
        }

        public string Name { get; set; }

        public ObservableCollection<T> Children => _children;

        IEnumerable<ILayoutElement> ILayoutContainer.Children => _children.Cast<ILayoutElement>();

        public int ChildrenCount => _children.Count;

        public int IndexOfChild(ILayoutElement element)
        {
            return _children.IndexOf(element as T);
        }

        public void InsertChildAt(int index, ILayoutElement element)
        {
            _children.Insert(index, (T)element);
        }

        public void RemoveChild(ILayoutElement element)
        {
            _children.Remove((T)element);
        }

        public void RemoveChildAt(int index)
        {
            _children.RemoveAt(index);
        }

        public void ReplaceChild(ILayoutElement oldElement, ILayoutElement newElement)
        {
            var index = _children.IndexOf((T)oldElement);
            _children[index] = (T)newElement;
        }

        private void OnChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems.OfType<LayoutElement>())
                {
                    if (item.Parent == this)
                    {
                        item.Parent = null;
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems.OfType<LayoutElement>())
                {
                    if (item.Parent != null && item.Parent != this)
                    {
                        item.Parent.RemoveChild(item);
                    }
                    item.Parent = this;
                }
            }
            RaisePropertyChanged(nameof(ChildrenCount));
        }
    }

    public class LayoutPanel : LayoutGroup<ILayoutPanelElement>, ILayoutPanelElement
    {
        public LayoutPanel()
        {
        }

        public LayoutPanel(ILayoutPanelElement firstChild)
        {
            Children.Add(firstChild);
        }

        public Orientation Orientation { get; set; }
    }

    public class LayoutAnchorablePaneGroup : LayoutGroup<ILayoutPanelElement>, ILayoutPanelElement
    {
        public Orientation Orientation { get; set; }
    }

    public class LayoutDocumentPaneGroup : LayoutGroup<ILayoutPanelElement>, ILayoutPanelElement
    {
        public Orientation Orientation { get; set; }
    }

    public class LayoutAnchorablePane : LayoutGroup<LayoutAnchorable>, ILayoutPane, ILayoutPanelElement
    {
        public LayoutAnchorablePane()
        {
        }

        public LayoutAnchorablePane(LayoutAnchorable anchorable)
        {
            Children.Add(anchorable);
        }

        public LayoutAnchorable SelectedContent => Children.FirstOrDefault(c => c.IsSelected) ?? Children.FirstOrDefault();
    }

    public class LayoutDocumentPane : LayoutGroup<LayoutContent>, ILayoutPane, ILayoutPanelElement
    {
        public LayoutDocumentPane()
        {
        }

        public LayoutDocumentPane(LayoutContent firstChild)
        {
            Children.Add(firstChild);
        }

        public LayoutContent SelectedContent => Children.FirstOrDefault(c => c.IsSelected) ?? Children.FirstOrDefault();
    }

    public abstract class LayoutContent : LayoutElement
    {
        private string _title;
        private object _content;
        private bool _isSelected;
        private bool _isActive;

        public string Title
        {
            get { return _title; }
            set { _title = value; RaisePropertyChanged(nameof(Title)); }
        }

        public string ContentId { get; set; }

        public object Content
        {
            get { return _content; }
            set { _content = value; RaisePropertyChanged(nameof(Content)); }
        }

        public object ToolTip { get; set; }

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
                if (value && Parent is ILayoutContainer container)
                {
                    foreach (var sibling in container.Children.OfType<LayoutContent>().Where(c => c != this))
                    {
                        sibling.IsSelected = false;
                    }
                }
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                if (value)
                {
                    IsSelected = true;
                    if (Root is LayoutRoot root)
                    {
                        root.ActiveContent = this;
                    }
                }
                RaisePropertyChanged(nameof(IsActive));
            }
        }

        public bool CanClose { get; set; } = true;

        public bool CanFloat { get; set; } = true;

        public double FloatingWidth { get; set; }

        public double FloatingHeight { get; set; }

        public double FloatingLeft { get; set; }

        public double FloatingTop { get; set; }

        /// <summary>Whether the content is in a floating window now.</summary>
        public bool IsFloating => this.FindParent<LayoutFloatingWindow>() != null;

        /// <summary>The pane the content was docked in before it floated (it docks back there).</summary>
        internal ILayoutContainer PreviousContainer { get; set; }

        internal int PreviousContainerIndex { get; set; }

        /// <summary>Moves the content out of its pane into a new floating window of the same layout.</summary>
        public void Float()
        {
            var root = Root as LayoutRoot;
            if (root == null || IsFloating || !CanFloat)
            {
                return;
            }
            if (Parent is ILayoutContainer container)
            {
                PreviousContainer = container;
                PreviousContainerIndex = container.Children.ToList().IndexOf(this);
                container.RemoveChild(this);
            }
            LayoutFloatingWindow window;
            if (this is LayoutAnchorable anchorable)
            {
                window = new LayoutAnchorableFloatingWindow { RootPanel = new LayoutAnchorablePaneGroup { Children = { new LayoutAnchorablePane(anchorable) } } };
            }
            else
            {
                window = new LayoutDocumentFloatingWindow { RootDocument = new LayoutDocumentPane(this) };
            }
            root.FloatingWindows.Add(window);
            IsActive = true;
        }

        /// <summary>Docks the content into the document pane it came from, or the layout's first one.</summary>
        public void DockAsDocument()
        {
            var root = Root as LayoutRoot;
            if (root == null)
            {
                return;
            }
            var target = PreviousContainer as LayoutDocumentPane;
            if (target == null || target.Root != root)
            {
                target = root.Descendents().OfType<LayoutDocumentPane>().FirstOrDefault();
            }
            if (target == null)
            {
                target = new LayoutDocumentPane();
                root.RootPanel.Children.Add(target);
            }
            var floating = this.FindParent<LayoutFloatingWindow>();
            Parent?.RemoveChild(this);
            if (floating != null && floating.ChildrenCount == 0 || floating != null && !floating.Descendents().OfType<LayoutContent>().Any())
            {
                root.FloatingWindows.Remove(floating);
            }
            var index = target == PreviousContainer ? Math.Min(PreviousContainerIndex, target.ChildrenCount) : target.ChildrenCount;
            target.Children.Insert(index, this);
            PreviousContainer = null;
            IsActive = true;
        }

        /// <summary>Takes the content out of the layout.</summary>
        public virtual void Close()
        {
            var root = Root as LayoutRoot;
            var floating = this.FindParent<LayoutFloatingWindow>();
            Parent?.RemoveChild(this);
            if (root != null && floating != null && !floating.Descendents().OfType<LayoutContent>().Any())
            {
                root.FloatingWindows.Remove(floating);
            }
        }
    }

    public class LayoutDocument : LayoutContent
    {
        public string Description { get; set; }
    }

    public class LayoutAnchorable : LayoutContent
    {
        public bool CanAutoHide { get; set; } = true;

        public bool CanHide { get; set; } = true;

        public bool IsHidden => Parent is LayoutRoot;

        public bool IsVisible => Parent != null && !IsHidden;

        /// <summary>Moves the anchorable into the layout's hidden list (it remembers its pane).</summary>
        public void Hide()
        {
            var root = Root as LayoutRoot;
            if (root == null || IsHidden || !CanHide)
            {
                return;
            }
            PreviousContainer = Parent;
            PreviousContainerIndex = Parent.Children.ToList().IndexOf(this);
            Parent.RemoveChild(this);
            root.Hidden.Add(this);
        }

        /// <summary>Shows a hidden anchorable again in the pane it was hidden from (or the first anchorable pane).</summary>
        public void Show()
        {
            var root = Root as LayoutRoot;
            if (root == null || !IsHidden)
            {
                return;
            }
            root.Hidden.Remove(this);
            var target = PreviousContainer as LayoutAnchorablePane;
            if (target == null || target.Root != root)
            {
                target = root.Descendents().OfType<LayoutAnchorablePane>().FirstOrDefault();
            }
            if (target == null)
            {
                target = new LayoutAnchorablePane();
                root.RootPanel.Children.Add(target);
            }
            target.Children.Insert(Math.Min(PreviousContainerIndex, target.ChildrenCount), this);
            IsSelected = true;
        }

        public override void Close()
        {
            Hide();
        }
    }

    public abstract class LayoutFloatingWindow : LayoutElement, ILayoutContainer
    {
        public abstract IEnumerable<ILayoutElement> Children { get; }

        public abstract int ChildrenCount { get; }

        public abstract void RemoveChild(ILayoutElement element);

        public abstract void ReplaceChild(ILayoutElement oldElement, ILayoutElement newElement);
    }

    public class LayoutDocumentFloatingWindow : LayoutFloatingWindow
    {
        private LayoutDocumentPane _rootDocument;

        public LayoutDocumentPane RootDocument
        {
            get { return _rootDocument; }
            set
            {
                if (_rootDocument != null)
                {
                    _rootDocument.Parent = null;
                }
                _rootDocument = value;
                if (value != null)
                {
                    value.Parent = this;
                }
                RaisePropertyChanged(nameof(RootDocument));
            }
        }

        public override IEnumerable<ILayoutElement> Children
        {
            get
            {
                if (_rootDocument != null)
                {
                    yield return _rootDocument;
                }
            }
        }

        public override int ChildrenCount => _rootDocument == null ? 0 : 1;

        public override void RemoveChild(ILayoutElement element)
        {
            if (element == _rootDocument)
            {
                RootDocument = null;
            }
        }

        public override void ReplaceChild(ILayoutElement oldElement, ILayoutElement newElement)
        {
            if (oldElement == _rootDocument)
            {
                RootDocument = (LayoutDocumentPane)newElement;
            }
        }
    }

    public class LayoutAnchorableFloatingWindow : LayoutFloatingWindow
    {
        private LayoutAnchorablePaneGroup _rootPanel;

        public LayoutAnchorablePaneGroup RootPanel
        {
            get { return _rootPanel; }
            set
            {
                if (_rootPanel != null)
                {
                    _rootPanel.Parent = null;
                }
                _rootPanel = value;
                if (value != null)
                {
                    value.Parent = this;
                }
                RaisePropertyChanged(nameof(RootPanel));
            }
        }

        public override IEnumerable<ILayoutElement> Children
        {
            get
            {
                if (_rootPanel != null)
                {
                    yield return _rootPanel;
                }
            }
        }

        public override int ChildrenCount => _rootPanel == null ? 0 : 1;

        public override void RemoveChild(ILayoutElement element)
        {
            if (element == _rootPanel)
            {
                RootPanel = null;
            }
        }

        public override void ReplaceChild(ILayoutElement oldElement, ILayoutElement newElement)
        {
            if (oldElement == _rootPanel)
            {
                RootPanel = (LayoutAnchorablePaneGroup)newElement;
            }
        }
    }

    public class LayoutRoot : LayoutElement, ILayoutContainer, ILayoutRoot
    {
        private LayoutPanel _rootPanel;
        private LayoutContent _activeContent;
        private bool _changeQueued;

        public LayoutRoot()
        {
            FloatingWindows = new ObservableCollection<LayoutFloatingWindow>();
            Hidden = new ObservableCollection<LayoutAnchorable>();
            FloatingWindows.CollectionChanged += (s, e) => Adopt(e);
            Hidden.CollectionChanged += (s, e) => Adopt(e);
            RootPanel = new LayoutPanel(new LayoutDocumentPane());
        }

        /// <summary>Raised (once for a burst of changes) when anything in the layout changed.</summary>
        public event EventHandler Updated;

        public DockingManager Manager { get; internal set; }

        public LayoutPanel RootPanel
        {
            get { return _rootPanel; }
            set
            {
                if (_rootPanel != null)
                {
                    _rootPanel.Parent = null;
                }
                _rootPanel = value ?? new LayoutPanel(new LayoutDocumentPane());
                _rootPanel.Parent = this;
                RaisePropertyChanged(nameof(RootPanel));
            }
        }

        public ObservableCollection<LayoutFloatingWindow> FloatingWindows { get; }

        public ObservableCollection<LayoutAnchorable> Hidden { get; }

        public LayoutContent ActiveContent
        {
            get { return _activeContent; }
            set
            {
                if (_activeContent == value)
                {
                    return;
                }
                var old = _activeContent;
                _activeContent = value;
                if (old != null && old.IsActive)
                {
                    old.IsActive = false;
                }
                RaisePropertyChanged(nameof(ActiveContent));
            }
        }

        public IEnumerable<ILayoutElement> Children
        {
            get
            {
                if (_rootPanel != null)
                {
                    yield return _rootPanel;
                }
                foreach (var w in FloatingWindows)
                {
                    yield return w;
                }
                foreach (var h in Hidden)
                {
                    yield return h;
                }
            }
        }

        public int ChildrenCount => (_rootPanel != null ? 1 : 0) + FloatingWindows.Count + Hidden.Count;

        public void RemoveChild(ILayoutElement element)
        {
            if (element == _rootPanel)
            {
                RootPanel = null;
            }
            else if (element is LayoutFloatingWindow window)
            {
                FloatingWindows.Remove(window);
            }
            else if (element is LayoutAnchorable anchorable)
            {
                Hidden.Remove(anchorable);
            }
        }

        public void ReplaceChild(ILayoutElement oldElement, ILayoutElement newElement)
        {
            if (oldElement == _rootPanel)
            {
                RootPanel = (LayoutPanel)newElement;
            }
            else if (oldElement is LayoutFloatingWindow oldWindow)
            {
                FloatingWindows[FloatingWindows.IndexOf(oldWindow)] = (LayoutFloatingWindow)newElement;
            }
            else if (oldElement is LayoutAnchorable oldAnchorable)
            {
                Hidden[Hidden.IndexOf(oldAnchorable)] = (LayoutAnchorable)newElement;
            }
        }

        internal void OnLayoutChanged()
        {
            if (_changeQueued)
            {
                return;
            }
            if (Dispatcher.CheckAccess() && System.Windows.Application.Current != null)
            {
                _changeQueued = true;
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    _changeQueued = false;
                    Updated?.Invoke(this, EventArgs.Empty);
                }), System.Windows.Threading.DispatcherPriority.Background);
            }
            else
            {
                Updated?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Adopt(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems.OfType<LayoutElement>())
                {
                    if (item.Parent == this)
                    {
                        item.Parent = null;
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems.OfType<LayoutElement>())
                {
                    if (item.Parent != null && item.Parent != this)
                    {
                        item.Parent.RemoveChild(item);
                    }
                    item.Parent = this;
                }
            }
            OnLayoutChanged();
        }
    }

    public static class Extensions
    {
        /// <summary>Every element below this one, depth first.</summary>
        public static IEnumerable<ILayoutElement> Descendents(this ILayoutElement element)
        {
            if (element is ILayoutContainer container)
            {
                foreach (var child in container.Children.ToList())
                {
                    yield return child;
                    foreach (var d in child.Descendents())
                    {
                        yield return d;
                    }
                }
            }
        }

        /// <summary>The nearest ancestor of type T, or null.</summary>
        public static T FindParent<T>(this ILayoutElement element)
        {
            for (var parent = element.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is T found)
                {
                    return found;
                }
            }
            return default(T);
        }
    }
}
