/*
 * Draws a gray rubber-band selection rectangle over an adorned element, spanning StartPoint and
 * EndPoint. Callers set both points and then call Update. Update shows the rectangle only when it
 * is wider and taller than 10, and asks the owning AdornerLayer to refresh. ArrangeOverride then
 * positions the rectangle, which is the adorner's only visual child.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE
{
    public class SelectionAdorner : Adorner
    {
        private readonly Rectangle rectangle;
        private readonly VisualCollection childs;

        public SelectionAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Not hit-testable, so mouse input during a drag reaches the elements underneath.
            IsHitTestVisible = false;

            rectangle = new Rectangle();
            rectangle.Stroke = Brushes.Gray;

            childs = new VisualCollection(this);
            childs.Add(rectangle);
        }

        public Point EndPoint { get; set; }
        public Point StartPoint { get; set; }
        public Rectangle Rectangle => rectangle;

        public void Update()
        {
            var rect = new Rect(StartPoint, EndPoint);

            // A Rect built from two points is normalized, so dragging in any direction gives
            // positive sizes; for example, (50,50) to (45,90) has width 5 and stays hidden.
            if (rect.Width > 10 && rect.Height > 10)
            {
                rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                rectangle.Visibility = Visibility.Hidden;
            }

            var layer = (AdornerLayer)Parent;

            if (layer != null)
            {
                layer.Update(AdornedElement);
            }
        }

        protected override int VisualChildrenCount => childs.Count;

        protected override Size ArrangeOverride(Size finalSize)
        {
            // An EndPoint of (0,0) is taken as unset, and the rectangle is not arranged.
            if (EndPoint.X == 0 && EndPoint.Y == 0)
            {
                return finalSize;
            }

            rectangle.Arrange(new Rect(StartPoint, EndPoint));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return childs[index];
        }
    }
}
