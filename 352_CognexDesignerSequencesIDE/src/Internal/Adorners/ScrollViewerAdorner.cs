/*
 * Draws a small map in the top-left corner of a scroll viewer: a rectangle painted with a
 * stretched image of the scrolled content, overlaid by a translucent dark path with a clear hole
 * that marks the part currently in view. Each scroll asks the adorner layer to refresh, which
 * re-runs arrange, where the hole is recomputed from the viewer's offsets and viewport in unit
 * coordinates. MapMode drives only the map rectangle's visibility through a one-way binding; the
 * dark path is always drawn. Dispose detaches the scroll handler.
 */
using AvalonDock.Converters;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public class ScrollViewerAdorner : Adorner, IDisposable
    {
        /// <summary>
        /// Defaults to true, so the content image shows until MapMode is set otherwise.
        /// </summary>
        public static readonly DependencyProperty MapModeProperty = DependencyProperty.Register(nameof(MapMode), typeof(bool), typeof(ScrollViewerAdorner), new UIPropertyMetadata(true));
        private readonly ScrollViewer scrollViewer;
        private readonly Visual[] visuals;
        private readonly Rectangle mapRectangle;
        private readonly Path viewportPath;

        public ScrollViewerAdorner(ScrollViewer adornedElement)
            : base(adornedElement)
        {
            this.mapRectangle =
                new Rectangle
                {
                    Stroke = Brushes.White
                };

            // Exclude mode cuts Geometry2 (the viewport) out of Geometry1 (the whole map), leaving
            // a dark frame with a clear hole; Stretch.Fill scales the unit-square geometry to the
            // path's size.
            this.viewportPath =
                new Path
                {
                    Stroke = Brushes.White,
                    Fill = new SolidColorBrush(Color.FromArgb(127, 0, 0, 0)),
                    Stretch = Stretch.Fill,
                    Data = new CombinedGeometry(GeometryCombineMode.Exclude, new RectangleGeometry(), new RectangleGeometry()),
                };

            this.scrollViewer = adornedElement;

            this.visuals =
                new Visual[]
                {
                    this.mapRectangle,
                    this.viewportPath,
                };

            // If Content is not a Visual, the cast yields null and the brush has no visual to
            // paint.
            this.mapRectangle.Fill = new VisualBrush(this.scrollViewer.Content as Visual) { Stretch = Stretch.Fill };

            {
                Binding binding =
                    new Binding()
                    {
                        Source = this,
                        Path = new PropertyPath(MapModeProperty.Name),
                        Mode = BindingMode.OneWay,
                        Converter = new BoolToVisibilityConverter(),
                    };

                BindingOperations
                    .SetBinding(
                        this.mapRectangle,
                        ScrollViewer.VisibilityProperty,
                        binding);
            }

            // This handler keeps the map in step with scrolling; only Dispose(true) removes it.
            this.scrollViewer.ScrollChanged += this.OnScrollChanged;

            // Has no effect until the adorner has been added to an AdornerLayer.
            this.UpdateAdorner();
        }

        ~ScrollViewerAdorner()
        {
            this.Dispose(false);
        }

        public bool MapMode
        {
            get => (bool)this.GetValue(MapModeProperty);
            set => this.SetValue(MapModeProperty, value);
        }

        protected override int VisualChildrenCount => this.visuals.Length;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// No range check: an index other than 0 or 1 fails on the array access.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return this.visuals[index];
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The map's position and size are fixed and do not depend on finalSize.
            Rect rect = new Rect(20, 20, 200, 150);

            this.mapRectangle.Arrange(rect);

            this.viewportPath.Width = rect.Width;
            this.viewportPath.Height = rect.Height;

            this.viewportPath.Arrange(rect);

            // Scales content pixels into the unit square, leaving a 0.001 margin on each side.
            // Example: extent 2000, horizontal offset 500, viewport 1000 gives x = 0.001 + 500 ×
            // 0.000499 = 0.2505 and width 0.499.
            double num1 = 0.998 / this.scrollViewer.ExtentWidth;
            double num2 = 0.998 / this.scrollViewer.ExtentHeight;

            // Math.Min caps the hole at 0.998 when the viewport is larger than the extent.
            Rect rect2 = new Rect(0.001 + this.scrollViewer.HorizontalOffset * num1, 0.001 + this.scrollViewer.VerticalOffset * num2, Math.Min(0.998, this.scrollViewer.ViewportWidth * num1), Math.Min(0.998, this.scrollViewer.ViewportHeight * num2));

            var geometryGroup = (CombinedGeometry)this.viewportPath.Data;

            ((RectangleGeometry)geometryGroup.Geometry1).Rect = new Rect(0, 0, 1, 1);
            ((RectangleGeometry)geometryGroup.Geometry2).Rect = rect2;

            return finalSize;
        }

        /// <summary>
        /// Called from the finalizer with false, in which case nothing is detached.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && this.scrollViewer != null)
            {
                this.scrollViewer.ScrollChanged -= this.OnScrollChanged;
            }
        }

        private void UpdateAdorner()
        {
            if (this.Parent is AdornerLayer adornerLayer)
            {
                adornerLayer.Update(this.AdornedElement);
            }
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            this.UpdateAdorner();
        }
    }
}
