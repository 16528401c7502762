// Stands in for the controls of AvalonDock that show the layout model (Xceed.Wpf.AvalonDock.Controls): the control of
// a docked document or tool window (it presents its model's content) and the windows of the floating windows.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock.Controls
{
    public class LayoutItemControl : Control
    {
        public static readonly DependencyProperty ModelProperty = DependencyProperty.Register(
            nameof(Model), typeof(LayoutContent), typeof(LayoutItemControl), new FrameworkPropertyMetadata(null));

        static LayoutItemControl()
        {
            var presenter = new FrameworkElementFactory(typeof(ContentPresenter));
            presenter.SetBinding(ContentPresenter.ContentProperty, new Binding("Model.Content") { RelativeSource = RelativeSource.TemplatedParent });
            TemplateProperty.OverrideMetadata(typeof(LayoutItemControl), new FrameworkPropertyMetadata(new ControlTemplate(typeof(LayoutItemControl)) { VisualTree = presenter }));
        }

        public LayoutItemControl(LayoutContent model)
        {
            Model = model;
        }

        public LayoutContent Model
        {
            get { return (LayoutContent)GetValue(ModelProperty); }
            set { SetValue(ModelProperty, value); }
        }
    }

    public class LayoutDocumentControl : LayoutItemControl
    {
        public LayoutDocumentControl(LayoutContent model)
            : base(model)
        {
        }
    }

    public class LayoutAnchorableControl : LayoutItemControl
    {
        public LayoutAnchorableControl(LayoutAnchorable model)
            : base(model)
        {
        }
    }

    /// <summary>The window of a floating window of the layout: placed as its first content asks; closing it closes the contents.</summary>
    public abstract class LayoutFloatingWindowControl : Window
    {
        private bool _closingByManager;

        protected LayoutFloatingWindowControl(LayoutFloatingWindow model)
        {
            Model = model ?? throw new ArgumentNullException(nameof(model));
            ShowInTaskbar = false;
            var first = model.Descendents().OfType<LayoutContent>().FirstOrDefault();
            if (first != null)
            {
                Title = first.Title;
                if (first.FloatingWidth > 0 && first.FloatingHeight > 0)
                {
                    WindowStartupLocation = WindowStartupLocation.Manual;
                    Left = first.FloatingLeft;
                    Top = first.FloatingTop;
                    Width = first.FloatingWidth;
                    Height = first.FloatingHeight;
                }
            }
            LocationChanged += (s, e) => RememberPlacement();
            SizeChanged += (s, e) => RememberPlacement();
        }

        public ILayoutElement Model { get; }

        internal void CloseByManager()
        {
            _closingByManager = true;
            Content = null;
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (_closingByManager)
            {
                return;
            }
            foreach (var content in Model.Descendents().OfType<LayoutContent>().ToList())
            {
                content.Close();
            }
            var window = (LayoutFloatingWindow)Model;
            (window.Root as LayoutRoot)?.FloatingWindows.Remove(window);
        }

        private void RememberPlacement()
        {
            if (!IsLoaded)
            {
                return;
            }
            foreach (var content in Model.Descendents().OfType<LayoutContent>())
            {
                content.FloatingLeft = Left;
                content.FloatingTop = Top;
                content.FloatingWidth = ActualWidth;
                content.FloatingHeight = ActualHeight;
            }
        }
    }

    public class LayoutDocumentFloatingWindowControl : LayoutFloatingWindowControl
    {
        public LayoutDocumentFloatingWindowControl(LayoutDocumentFloatingWindow model)
            : base(model)
        {
        }
    }

    public class LayoutAnchorableFloatingWindowControl : LayoutFloatingWindowControl
    {
        public LayoutAnchorableFloatingWindowControl(LayoutAnchorableFloatingWindow model)
            : base(model)
        {
        }
    }
}
