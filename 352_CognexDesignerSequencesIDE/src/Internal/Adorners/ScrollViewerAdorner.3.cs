/*
 * Overlays a scroll viewer with a small map of its scroll position. A gray path fills a unit
 * square with the visible viewport cut out of it, and Stretch.Fill scales it into a fixed 200×150
 * box at (20,20). Each ScrollChanged event asks the adorner layer to update the element, which
 * re-runs ArrangeOverride to reposition the cut-out from the current offsets and extent. Dispose
 * unhooks that event handler. MapMode is a dependency property that defaults to true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public class ScrollViewerAdorner : Adorner, IDisposable
    {
        public static readonly DependencyProperty MapModeProperty;

        private readonly Rectangle _rectangle;
        private readonly Path _path;
        private readonly ScrollViewer _scrollViewer;
        private readonly Visual[] _visuals;

        public ScrollViewerAdorner(ScrollViewer scrollViewer) : base(scrollViewer)
        {
            _scrollViewer = scrollViewer;
            _rectangle = new Rectangle();
            _path = new Path
            {
                Data = new CombinedGeometry(GeometryCombineMode.Exclude, new RectangleGeometry(), new RectangleGeometry()),
                Fill = Brushes.Gray,
                Stretch = Stretch.Fill
            };
            // Visual children are drawn in array order, so the path paints above the rectangle.
            _visuals = new Visual[] { _rectangle, _path };
            foreach (var visual in _visuals)
                AddVisualChild(visual);
            if (_scrollViewer != null)
                _scrollViewer.ScrollChanged += ScrollViewer_Scrolled;
        }

        public bool MapMode
        {
            get => (bool)GetValue(MapModeProperty);
            set => SetValue(MapModeProperty, value);
        }

        protected override int VisualChildrenCount => _visuals.Length;

        static ScrollViewerAdorner() => MapModeProperty = DependencyProperty.Register(nameof(MapMode), typeof(bool), typeof(ScrollViewerAdorner), new UIPropertyMetadata(true));

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override Visual GetVisualChild(int index) => _visuals[index];

        protected override Size ArrangeOverride(Size finalSize)
        {
            var rect = new Rect(20.0, 20.0, 200.0, 150.0);
            _rectangle.Arrange(rect);
            // The extent is mapped onto 0.998 of the unit square, and offsets are shifted by a
            // 0.001 margin. For example, extent width 1000, offset 250 and viewport 400 give a
            // hole starting at x 0.2505 with width 0.3992.
            var viewboxX = 0.998 / _scrollViewer.ExtentWidth;
            var viewboxY = 0.998 / _scrollViewer.ExtentHeight;
            // Math.Min caps the hole at 0.998, so a viewport as large as the extent still leaves a
            // thin gray frame.
            var rectangle = new Rect(0.001 + _scrollViewer.HorizontalOffset * viewboxX, 0.001 + _scrollViewer.VerticalOffset * viewboxY, Math.Min(0.998, _scrollViewer.ViewportWidth * viewboxX), Math.Min(0.998, _scrollViewer.ViewportHeight * viewboxY));
            var geometry = (CombinedGeometry)_path.Data;
            ((RectangleGeometry)geometry.Geometry1).Rect = new Rect(0.0, 0.0, 1.0, 1.0);
            ((RectangleGeometry)geometry.Geometry2).Rect = rectangle;
            _path.Width = rect.Width;
            _path.Height = rect.Height;
            _path.Arrange(rect);
            return finalSize;
        }

        protected virtual void Dispose(bool disposing)
        {
            // The handler is removed only for an explicit Dispose; until then the ScrollChanged
            // subscription keeps this adorner referenced from the scroll viewer.
            if (!disposing || _scrollViewer == null)
                return;
            _scrollViewer.ScrollChanged -= ScrollViewer_Scrolled;
        }

        private void ScrollViewer_Scrolled(object sender, ScrollChangedEventArgs e) => RefreshAdornerLayer();

        private void RefreshAdornerLayer()
        {
            var adornerLayer = Parent as AdornerLayer;
            if (adornerLayer == null)
                return;
            adornerLayer.Update(AdornedElement);
        }
    }
}
