/*
 * Draws a translucent minimap over a ScrollViewer that shades the part of its content lying
 * outside the visible viewport. The constructor builds two visual children whose visibility
 * follows MapMode, and it subscribes to ScrollChanged. Each scroll asks the adorner layer to
 * update, which re-runs ArrangeOverride. There the viewport is mapped into a unit square and cut
 * out of a filled rectangle drawn at a fixed spot. Dispose removes the scroll handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Documents;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    /// <summary>
    /// An adorner that shows an indication of the location and amount of content that will not fit within a
    /// <see cref="ScrollViewer"/>.
    /// </summary>
    public class ScrollViewerAdorner : Adorner, IDisposable
    {
        /// <summary>
        /// Identifies the <see cref="MapMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MapModeProperty =
            DependencyProperty.Register(nameof(MapMode), typeof(bool), typeof(ScrollViewerAdorner), new UIPropertyMetadata(true));

        private readonly ContentControl m_childAdorner;
        private readonly Path m_scrollViewerPath;
        /// <summary>
        /// Backs the visual-child overrides; WPF renders children in index order, so the path is
        /// drawn on top of the content control.
        /// </summary>
        private readonly Visual[] m_children;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="scrollViewer">
        /// The <see cref="ScrollViewer"/> for which to show the overflow.
        /// </param>
        public ScrollViewerAdorner(ScrollViewer scrollViewer)
            : base(scrollViewer)
        {
            ParentScrollViewer = scrollViewer;

            m_childAdorner = new ContentControl();
            m_childAdorner.Focusable = false;
            m_childAdorner.IsHitTestVisible = false;
            BindProperty(m_childAdorner, VisibilityProperty, "MapMode");

            m_scrollViewerPath = new Path();
            m_scrollViewerPath.IsHitTestVisible = false;
            // Fill stretches the unit-square geometry set in ArrangeOverride to the path's width
            // and height.
            m_scrollViewerPath.Stretch = Stretch.Fill;
            m_scrollViewerPath.Stroke = SystemColors.ControlDarkDarkBrush;
            m_scrollViewerPath.Fill = SystemColors.ControlDarkBrush;
            m_scrollViewerPath.Opacity = 0.5;
            // The outer rectangle minus the viewport rectangle, so the filled area is the content
            // out of view; both rectangles are replaced on every arrange.
            m_scrollViewerPath.Data = new CombinedGeometry(GeometryCombineMode.Exclude, new RectangleGeometry(), new RectangleGeometry());
            BindProperty(m_scrollViewerPath, VisibilityProperty, "MapMode");

            m_children = new Visual[] { m_childAdorner, m_scrollViewerPath };
            foreach (Visual child in m_children)
            {
                AddVisualChild(child);
            }

            scrollViewer.ScrollChanged += HandleScroll;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the adorner is in map mode.
        /// </summary>
        public bool MapMode
        {
            get { return (bool)GetValue(MapModeProperty); }
            set { SetValue(MapModeProperty, value); }
        }

        protected override int VisualChildrenCount => m_children.Length;

        private ScrollViewer ParentScrollViewer { get; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override Visual GetVisualChild(int index)
        {
            return m_children[index];
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect mapRect = new Rect(20, 20, 200, 150);
            m_childAdorner.Arrange(mapRect);
            // Maps extent coordinates into 0.998 of the unit square: ExtentWidth 1000,
            // ViewportWidth 250 and HorizontalOffset 500 give scaleX 0.000998, a hole starting at
            // x 0.5 with width 0.2495, shown on the 200-pixel-wide map from about 100 to 150
            // pixels.
            double scaleX = 0.998 / ParentScrollViewer.ExtentWidth;
            double scaleY = 0.998 / ParentScrollViewer.ExtentHeight;

            // The 0.001 inset and the 0.998 cap keep the hole within the unit square whenever
            // offset plus viewport does not exceed the extent.
            Rect childRect = new Rect(
                0.001 + ParentScrollViewer.HorizontalOffset * scaleX,
                0.001 + ParentScrollViewer.VerticalOffset * scaleY,
                Math.Min(0.998, ParentScrollViewer.ViewportWidth * scaleX),
                Math.Min(0.998, ParentScrollViewer.ViewportHeight * scaleY));

            // Geometry1 is reset to the unit square on each pass so that, with Stretch.Fill, the
            // hole is scaled relative to the whole extent rather than to its own bounds.
            var combinedGeometry = (CombinedGeometry)m_scrollViewerPath.Data;
            ((RectangleGeometry)combinedGeometry.Geometry1).Rect = new Rect(0, 0, 1, 1);
            ((RectangleGeometry)combinedGeometry.Geometry2).Rect = childRect;

            // Sizing the path to the map rectangle makes Stretch.Fill scale the unit square to 200
            // by 150 pixels.
            m_scrollViewerPath.Width = mapRect.Width;
            m_scrollViewerPath.Height = mapRect.Height;
            m_scrollViewerPath.Arrange(mapRect);

            return finalSize;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ParentScrollViewer != null)
                {
                    ParentScrollViewer.ScrollChanged -= HandleScroll;
                }
            }
        }

        private void BindProperty(DependencyObject target, DependencyProperty property, string path)
        {
            var binding = new Binding();
            binding.Source = this;
            binding.Path = new PropertyPath(path);
            binding.Mode = BindingMode.OneWay;
            // Converts true to Visible and false to Collapsed, so MapMode shows or hides both
            // children.
            binding.Converter = new BooleanToVisibilityConverter();
            BindingOperations.SetBinding(target, property, binding);
        }

        private void Update()
        {
            var layer = Parent as AdornerLayer;
            // Does nothing when the adorner is not in an AdornerLayer; otherwise the layer re-lays
            // out the scroll viewer's adorners, which calls ArrangeOverride again.
            layer?.Update(AdornedElement);
        }

        private void HandleScroll(object sender, ScrollChangedEventArgs e)
        {
            Update();
        }
    }
}
