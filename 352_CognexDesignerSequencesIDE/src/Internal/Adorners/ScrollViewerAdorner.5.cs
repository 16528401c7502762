/*
 * Draws a small overview map on top of a ScrollViewer. The map is a rectangle painted with a live
 * copy of the scrolled content, under a half-transparent dark mask with a hole cut where the
 * viewport currently sits. Each ScrollChanged event asks the adorner layer to update, which
 * re-runs ArrangeOverride and moves the hole. Dispose detaches that handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Data;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public class ScrollViewerAdorner : Adorner, IDisposable
    {
        public static readonly DependencyProperty MapModeProperty;

        /// <summary>
        /// Kept so arrange can read extent, offset and viewport sizes, and so Dispose can
        /// unsubscribe.
        /// </summary>
        ScrollViewer targetScrollViewer_ = null;
        Rectangle defaultRegion_ = null;
        Path maskRegion_ = null;
        Visual[] children_ = null;

        #region Constructors
        public ScrollViewerAdorner(ScrollViewer targetScrollViewer)
            : base(targetScrollViewer)
        {
            targetScrollViewer_ = targetScrollViewer;

            // The brush's Visual is bound one-way to the viewer's Content, so the map follows
            // whatever content is assigned later.
            VisualBrush contentBrush = new VisualBrush();
            contentBrush.Stretch = Stretch.Fill;
            Binding visualBinding = new Binding();
            visualBinding.Source = targetScrollViewer_;
            visualBinding.Path = new PropertyPath("Content");
            visualBinding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(contentBrush, VisualBrush.VisualProperty, visualBinding);

            defaultRegion_ = new Rectangle();
            defaultRegion_.Stroke = Brushes.White;
            defaultRegion_.Fill = contentBrush;

            maskRegion_ = new Path();
            maskRegion_.Fill = new SolidColorBrush(Color.FromArgb(128, 0, 0, 0));
            maskRegion_.Stretch = Stretch.Fill;
            // Outer rectangle minus inner rectangle leaves a frame-shaped shade; both rectangles
            // are set during arrange.
            maskRegion_.Data = new CombinedGeometry(GeometryCombineMode.Exclude,
                new RectangleGeometry(), new RectangleGeometry());

            // The array order is the index order GetVisualChild returns, so the mask is drawn
            // above the content copy.
            children_ = new Visual[] { defaultRegion_, maskRegion_ };
            foreach (Visual child in children_)
            {
                AddVisualChild(child);
            }

            targetScrollViewer_.ScrollChanged += targetScrollViewer__ScrollChanged;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get/set whether the adorner is in map mode.        
        /// </summary>
        public bool MapMode
        {
            get { return (bool)GetValue(MapModeProperty); }
            set { SetValue(MapModeProperty, value); }
        }

        #endregion

        #region Overrides
        protected override int VisualChildrenCount
        {
            get { return children_.Length; }
        }
        #endregion
        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region Overrides

        protected override Visual GetVisualChild(int index)
        {
            return children_[index];
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            // The map has a fixed position and size (200 by 150 at 20,20) relative to the adorned
            // viewer, whatever finalSize is.
            Rect arrangeRect = new Rect(20, 20, 200, 150);

            defaultRegion_.Arrange(arrangeRect);

            // Offsets map into a unit square, shrunk to 0.998 and shifted by 0.001 to stay inside
            // it. For example, extent 1000, offset 250 and viewport 400 give scale 0.000998, hole
            // x 0.2505 and width 0.3992.
            double scaleX = 0.998 / targetScrollViewer_.ExtentWidth;
            double scaleY = 0.998 / targetScrollViewer_.ExtentHeight;

            Rect maskBounds = new Rect((0.001 + targetScrollViewer_.HorizontalOffset * scaleX),
                (0.001 + targetScrollViewer_.VerticalOffset * scaleY),
                Math.Min(0.998, targetScrollViewer_.ViewportWidth * scaleX),
                Math.Min(0.998, targetScrollViewer_.ViewportHeight * scaleY));

            CombinedGeometry mask = maskRegion_.Data as CombinedGeometry;
            (mask.Geometry1 as RectangleGeometry).Rect = new Rect(0, 0, 1, 1);
            (mask.Geometry2 as RectangleGeometry).Rect = maskBounds;

            maskRegion_.Width = arrangeRect.Width;
            maskRegion_.Height = arrangeRect.Height;
            maskRegion_.Arrange(arrangeRect);

            return finalSize;
        }
        #endregion
        #region Protected
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && targetScrollViewer_ != null)
            {
                targetScrollViewer_.ScrollChanged -= targetScrollViewer__ScrollChanged;
            }
        }
        #endregion
        #region Private
        private void UpdateHost()
        {
            // When the adorner is not yet in a layer, nothing is refreshed.
            AdornerLayer layer = Parent as AdornerLayer;
            {
                if (layer != null)
                {
                    // Updating the layer for the adorned viewer causes the adorner to be arranged
                    // again, recomputing the mask hole.
                    layer.Update(AdornedElement);
                }
            }
        }
        #endregion
        #region Event Handlers
        private void targetScrollViewer__ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            UpdateHost();
        }

        #endregion
        #region Constructors
        static ScrollViewerAdorner()
        {
            // Registered with a default of true.
            MapModeProperty = DependencyProperty.Register("MapMode", typeof(bool), typeof(ScrollViewerAdorner),
                new UIPropertyMetadata(true));
        }
        #endregion
    }
}
