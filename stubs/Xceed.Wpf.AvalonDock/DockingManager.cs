// Stands in for DockingManager of AvalonDock (Xceed.Wpf.AvalonDock): the control that shows a layout. Panels become
// grids (side by side or one above the other), panes become tab controls of their contents, and each floating window
// of the layout gets a window; the view is rebuilt whenever the layout changes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock
{
    public class DocumentClosingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public DocumentClosingEventArgs(LayoutDocument document)
        {
            Document = document;
        }

        public LayoutDocument Document { get; private set; }
    }

    public class DocumentClosedEventArgs : EventArgs
    {
        public DocumentClosedEventArgs(LayoutDocument document)
        {
            Document = document;
        }

        public LayoutDocument Document { get; private set; }
    }

    public class DockingManager : Control
    {
        public static readonly DependencyProperty LayoutProperty = DependencyProperty.Register(
            nameof(Layout), typeof(LayoutRoot), typeof(DockingManager), new FrameworkPropertyMetadata(null, OnLayoutChanged, CoerceLayout));

        public static readonly DependencyProperty LayoutUpdateStrategyProperty = DependencyProperty.Register(
            nameof(LayoutUpdateStrategy), typeof(ILayoutUpdateStrategy), typeof(DockingManager), new FrameworkPropertyMetadata(null));

        private readonly Border _host = new Border();
        private readonly Dictionary<LayoutContent, LayoutItemControl> _itemControls = new Dictionary<LayoutContent, LayoutItemControl>();
        private readonly Dictionary<LayoutFloatingWindow, LayoutFloatingWindowControl> _windows = new Dictionary<LayoutFloatingWindow, LayoutFloatingWindowControl>();
        private readonly List<ContentControl> _hosts = new List<ContentControl>();

        public DockingManager()
        {
            AddVisualChild(_host);
            AddLogicalChild(_host);
            Layout = new LayoutRoot();
        }

        public event EventHandler LayoutChanged;

        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;

        public event EventHandler<DocumentClosedEventArgs> DocumentClosed;

        public LayoutRoot Layout
        {
            get { return (LayoutRoot)GetValue(LayoutProperty); }
            set { SetValue(LayoutProperty, value); }
        }

        public ILayoutUpdateStrategy LayoutUpdateStrategy
        {
            get { return (ILayoutUpdateStrategy)GetValue(LayoutUpdateStrategyProperty); }
            set { SetValue(LayoutUpdateStrategyProperty, value); }
        }

        /// <summary>The windows of the layout's floating windows.</summary>
        public IEnumerable<LayoutFloatingWindowControl> FloatingWindows => _windows.Values.ToList();

        public object ActiveContent => Layout?.ActiveContent?.Content;

        internal bool SuspendDocumentsSourceBinding { get; set; }

        /// <summary>Adds a document to the layout: the strategy may place it, else it goes into the first document pane.</summary>
        public void AddDocument(LayoutDocument document)
        {
            var pane = Layout.Descendents().OfType<LayoutDocumentPane>().FirstOrDefault();
            if (LayoutUpdateStrategy == null || !LayoutUpdateStrategy.BeforeInsertDocument(Layout, document, pane))
            {
                if (pane == null)
                {
                    pane = new LayoutDocumentPane();
                    Layout.RootPanel.Children.Add(pane);
                }
                pane.Children.Add(document);
            }
            LayoutUpdateStrategy?.AfterInsertDocument(Layout, document);
            document.IsActive = true;
        }

        /// <summary>Adds a tool window to the layout: the strategy may place it, else it goes into the first anchorable pane.</summary>
        public void AddAnchorable(LayoutAnchorable anchorable)
        {
            var pane = Layout.Descendents().OfType<LayoutAnchorablePane>().FirstOrDefault();
            if (LayoutUpdateStrategy == null || !LayoutUpdateStrategy.BeforeInsertAnchorable(Layout, anchorable, pane))
            {
                if (pane == null)
                {
                    pane = new LayoutAnchorablePane();
                    Layout.RootPanel.Children.Add(pane);
                }
                pane.Children.Add(anchorable);
            }
            LayoutUpdateStrategy?.AfterInsertAnchorable(Layout, anchorable);
        }

        /// <summary>Closes a document, unless a DocumentClosing handler cancels it.</summary>
        public bool CloseDocument(LayoutDocument document)
        {
            var closing = new DocumentClosingEventArgs(document);
            DocumentClosing?.Invoke(this, closing);
            if (closing.Cancel)
            {
                return false;
            }
            document.Close();
            DocumentClosed?.Invoke(this, new DocumentClosedEventArgs(document));
            return true;
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            return _host;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _host.Measure(constraint);
            return _host.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _host.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        private static object CoerceLayout(DependencyObject d, object value)
        {
            return value ?? new LayoutRoot();
        }

        private static void OnLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var manager = (DockingManager)d;
            if (e.OldValue is LayoutRoot oldLayout)
            {
                oldLayout.Updated -= manager.OnLayoutUpdated;
                oldLayout.Manager = null;
            }
            if (e.NewValue is LayoutRoot newLayout)
            {
                newLayout.Manager = manager;
                newLayout.Updated += manager.OnLayoutUpdated;
            }
            manager.Rebuild();
            manager.LayoutChanged?.Invoke(manager, EventArgs.Empty);
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            Rebuild();
        }

        private void Rebuild()
        {
            foreach (var host in _hosts)
            {
                host.Content = null;
            }
            _hosts.Clear();
            var layout = Layout;
            var contents = layout == null ? new HashSet<LayoutContent>() : new HashSet<LayoutContent>(layout.Descendents().OfType<LayoutContent>());
            foreach (var gone in _itemControls.Keys.Where(k => !contents.Contains(k)).ToList())
            {
                _itemControls.Remove(gone);
            }
            _host.Child = layout?.RootPanel == null ? null : Build(layout.RootPanel);
            var windows = layout == null ? new List<LayoutFloatingWindow>() : layout.FloatingWindows.ToList();
            foreach (var gone in _windows.Keys.Where(w => !windows.Contains(w)).ToList())
            {
                _windows[gone].CloseByManager();
                _windows.Remove(gone);
            }
            foreach (var window in windows)
            {
                if (!_windows.TryGetValue(window, out var control))
                {
                    control = window is LayoutDocumentFloatingWindow documentWindow
                        ? (LayoutFloatingWindowControl)new LayoutDocumentFloatingWindowControl(documentWindow)
                        : new LayoutAnchorableFloatingWindowControl((LayoutAnchorableFloatingWindow)window);
                    control.Owner = Window.GetWindow(this);
                    _windows.Add(window, control);
                    control.Content = BuildChildren(window);
                    control.Show();
                }
                else
                {
                    control.Content = BuildChildren(window);
                }
            }
        }

        private UIElement BuildChildren(ILayoutContainer container)
        {
            var children = container.Children.ToList();
            return children.Count == 1 ? Build(children[0]) : Build(new LayoutPanel());
        }

        private UIElement Build(ILayoutElement element)
        {
            switch (element)
            {
                case LayoutAnchorablePane anchorablePane:
                    return BuildPane(anchorablePane.Children.Cast<LayoutContent>());
                case LayoutDocumentPane documentPane:
                    return BuildPane(documentPane.Children);
                case ILayoutContainer group:
                    var orientation = group is LayoutPanel p ? p.Orientation
                        : group is LayoutAnchorablePaneGroup ag ? ag.Orientation
                        : group is LayoutDocumentPaneGroup dg ? dg.Orientation
                        : Orientation.Horizontal;
                    var grid = new Grid();
                    var index = 0;
                    foreach (var child in group.Children)
                    {
                        var ui = Build(child);
                        if (orientation == Orientation.Horizontal)
                        {
                            grid.ColumnDefinitions.Add(new ColumnDefinition());
                            Grid.SetColumn(ui, index++);
                        }
                        else
                        {
                            grid.RowDefinitions.Add(new RowDefinition());
                            Grid.SetRow(ui, index++);
                        }
                        grid.Children.Add(ui);
                    }
                    return grid;
                default:
                    return new Border();
            }
        }

        private UIElement BuildPane(IEnumerable<LayoutContent> contents)
        {
            var tabs = new TabControl();
            foreach (var content in contents)
            {
                if (!_itemControls.TryGetValue(content, out var control))
                {
                    control = content is LayoutAnchorable anchorable ? (LayoutItemControl)new LayoutAnchorableControl(anchorable) : new LayoutDocumentControl(content);
                    _itemControls.Add(content, control);
                }
                var tab = new TabItem { Header = content.Title, Content = control, IsSelected = content.IsSelected, Tag = content };
                _hosts.Add(tab);
                tabs.Items.Add(tab);
            }
            tabs.SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource == tabs && tabs.SelectedItem is TabItem selected && selected.Tag is LayoutContent model && !model.IsSelected)
                {
                    model.IsSelected = true;
                }
            };
            return tabs;
        }
    }
}
