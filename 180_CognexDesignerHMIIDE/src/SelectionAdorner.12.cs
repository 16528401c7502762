/*
 * Draws a rubber-band selection rectangle over an element as a WPF adorner. Callers set StartPoint
 * and EndPoint and then call Update. Update shows the rectangle only once the drag is big enough,
 * then asks the adorner layer to lay out again. ArrangeOverride then places the rectangle between
 * the two points.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.Internal;
using Cognex.Diagnostics;

namespace Cognex.Designer.HMI.IDE
{
    public class SelectionAdorner :
        Adorner
    {
        private readonly VisualCollection _children;
        private Point _endPoint;
        private readonly Rectangle _selection;
        private Point _startPoint;

        public SelectionAdorner(UIElement adornedElement) : base(adornedElement)
        {
            _children = new VisualCollection(this);

            _selection = new Rectangle
                {
                    IsHitTestVisible = false,
                    Visibility = Visibility.Hidden,
                    Stroke = Brushes.Gray
                };

            // The rectangle is the only visual child. VisualChildrenCount and GetVisualChild
            // expose this collection so that WPF renders it.
            _children.Add(Rectangle);
        }

        public Point EndPoint
        {
            get { return _endPoint; }
            set { _endPoint = value; }
        }

        public Rectangle Rectangle
        {
            get { return _selection; }
        }

        public Point StartPoint
        {
            get { return _startPoint; }
            set { _startPoint = value; }
        }

        protected override int VisualChildrenCount
        {
            get { return _children.Count; }
        }

        public void Update()
        {
            // Rect orders the corners, so any drag direction works. Start (50,50) and end (45,80)
            // give width 5 and height 30, so the rectangle stays hidden.
            var r1 = new Rect(StartPoint, EndPoint);
            if (r1.Width > 10d && r1.Height > 10d)
                Rectangle.Visibility = Visibility.Visible;
            else
                Rectangle.Visibility = Visibility.Hidden;

            var descendant = (AdornerLayer) Parent;
            if (descendant == null) return;

            descendant.Update(AdornedElement);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var r1 = EndPoint;
            // An EndPoint at the origin is taken as not yet set, so the rectangle is not arranged
            // in that pass.
            if (r1.X == 0d && r1.Y == 0d)
                return finalSize;

            Rectangle.Arrange(new Rect(StartPoint, EndPoint));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _children[index];
        }
    }
}
