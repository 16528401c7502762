/*
 * Draws a gray rubber-band rectangle over an adorned element, between a start point and an end
 * point. Callers set StartPoint and EndPoint, then call Update. Update shows the rectangle only
 * when it is larger than 10 by 10, and asks the adorner layer to refresh. ArrangeOverride then
 * places the rectangle across the two points. The rectangle is the single visual child, held in a
 * visual collection.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE
{
    public class SelectionAdorner : Adorner
    {
        private readonly VisualCollection _visualCollection;
        private Point _endPoint;
        private readonly Rectangle _rectangle;
        private Point _startPoint;
        
        public SelectionAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // A VisualCollection owned by this adorner makes the rectangle a visual child, which
            // VisualChildrenCount and GetVisualChild expose for rendering.
            _visualCollection = new VisualCollection(this);
            _rectangle =
                new Rectangle
                    {
                        IsHitTestVisible = false,
                        Visibility = Visibility.Hidden,
                        Stroke = Brushes.Gray
                    };
            _visualCollection.Add(Rectangle);
        }

        public Point EndPoint
        {
            get { return _endPoint; }
            set { _endPoint = value; }
        }

        public Rectangle Rectangle
        {
            get { return _rectangle; }
        }

        public Point StartPoint
        {
            get { return _startPoint; }
            set { _startPoint = value; }
        }

        protected override int VisualChildrenCount
        {
            get { return _visualCollection.Count; }
        }

        public void Update()
        {
            var rectangle = new Rect(StartPoint, EndPoint);
            // Rect normalizes the two points, so dragging in any direction gives positive sizes.
            // For example, start (50,50) and end (55,200) give width 5, so the rectangle stays
            // hidden.
            if (rectangle.Width <= 10 || rectangle.Height <= 10)
                Rectangle.Visibility = Visibility.Hidden;
            else
                Rectangle.Visibility = Visibility.Visible;
            // Updating the layer re-arranges this adorner, so ArrangeOverride picks up the new
            // points. With no layer as parent, nothing more is requested.
            var layer = Parent as AdornerLayer;
            if (layer == null)
                return;
            layer.Update(AdornedElement);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var point = EndPoint;
            // An end point at the origin is treated as not yet set, so the rectangle keeps its
            // previous arrangement.
            if (point.X == 0 && point.Y == 0)
                return finalSize;

            Rectangle.Arrange(new Rect(StartPoint, EndPoint));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visualCollection[index];
        }
    }
}
