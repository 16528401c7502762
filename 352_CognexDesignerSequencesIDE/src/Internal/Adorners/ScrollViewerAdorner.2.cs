/*
 * Draws a minimap overlay on a scroll viewer: a fixed 200x150 box at (20,20) holds a map element
 * and a path whose combined geometry joins the unit square with a smaller rectangle marking the
 * visible viewport in normalized coordinates. Scroll events trigger an adorner layer update, which
 * re-runs arrange so the viewport box follows scrolling, and Dispose detaches that handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public partial class ScrollViewerAdorner : Adorner, IDisposable
    {
        #region Dependency Properties
        #region MapMode

        public static readonly DependencyProperty MapModeProperty =
        DependencyProperty.Register(nameof(MapMode), typeof(bool), typeof(ScrollViewerAdorner), new UIPropertyMetadata(true));

        public bool MapMode
        {
            get { return (bool)GetValue(MapModeProperty); }
            set { SetValue(MapModeProperty, value); }
        }

        #endregion
        #endregion
        #region  IDisposable Members METHODS

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        protected override int VisualChildrenCount => this.visuals.Length;

        protected override Visual GetVisualChild(int index)
        {
            return this.visuals[index];
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var bounds = new Rect(20, 20, 200, 150);

            this.mapElement.Arrange(bounds);

            // f and g scale extent units into 0 to 0.998, so with the 0.001 offset the box stays
            // inside the unit square; e.g. extent width 1000 and offset 500 give X = 0.001 + 500 *
            // 0.000998 = 0.5.
            double f = 0.998 / this.scrollViewer.ExtentWidth;
            double g = 0.998 / this.scrollViewer.ExtentHeight;

            // Width and height are clamped to 0.998 so a viewport larger than the extent cannot
            // overflow the square.
            var mapBox = new Rect(
                0.001 + this.scrollViewer.HorizontalOffset * f,
                0.001 + this.scrollViewer.VerticalOffset * g,
                Math.Min(0.998, this.scrollViewer.ViewportWidth * f),
                Math.Min(0.998, this.scrollViewer.ViewportHeight * g));

            // This expects Data to be a CombinedGeometry of two RectangleGeometry objects;
            // otherwise these casts throw.
            var combinedGeometry = (CombinedGeometry)this.rectangle.Data;
            ((RectangleGeometry)combinedGeometry.Geometry1).Rect = new Rect(0, 0, 1, 1);
            ((RectangleGeometry)combinedGeometry.Geometry2).Rect = mapBox;

            this.rectangle.Width = bounds.Width;
            this.rectangle.Height = bounds.Height;
            this.rectangle.Arrange(bounds);

            return finalSize;
        }
        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detach the event.
                if (this.scrollViewer != null)
                {

                    // Removing the handler stops the scroll viewer's event from holding a
                    // reference to this adorner.
                    this.scrollViewer.ScrollChanged -= OnScrollChanged;
                }

            }

        }

        // Handle changes in the scrollViewer that that need to be
        // reflected in the AdornerLayer that contains this.
        private void UpdateAdornerLayer()
        {
            // The layer is updated only when this adorner is attached to one; otherwise nothing
            // happens.
            if (Parent is AdornerLayer layer)
            {
                layer.Update(this.AdornedElement);
            }
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            UpdateAdornerLayer();
        }
    }
}
