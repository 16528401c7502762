/*
 * Draws a gray selection rectangle over the adorned element, spanning StartPoint to EndPoint.
 * Callers set both points and then call Update, which shows the rectangle only past 10 by 10 and
 * asks the owning AdornerLayer to refresh, after which ArrangeOverride positions it.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
    internal class SelectionAdorner : Adorner
    {
        private readonly VisualCollection customVisualCollection;

        public SelectionAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Parenting the rectangle here, together with VisualChildrenCount and GetVisualChild,
            // makes it this adorner's single visual child.
            customVisualCollection = new VisualCollection(this);
            Rectangle = new Rectangle();
            Rectangle.Visibility = Visibility.Hidden;
            // Mouse input then passes through to the element underneath.
            Rectangle.IsHitTestVisible = false;
            Rectangle.Stroke = Brushes.Gray;
            customVisualCollection.Add(Rectangle);
        }

        public Point EndPoint { get; set; }

        public Point StartPoint { get; set; }

        public Rectangle Rectangle { get; private set; }

        public void Update()
        {
            Rect position = new Rect(StartPoint, EndPoint);
            // Rect normalizes reversed corners, so an up-left drag still gives positive sizes;
            // (0,0) to (15,8) stays hidden because its height is 8.
            if(position.Width > 10 && position.Height > 10)
            {
                Rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                Rectangle.Visibility = Visibility.Hidden;
            }

            if(Parent is AdornerLayer adornerLayer)
            {
                adornerLayer.Update(AdornedElement);
            }
        }

        protected override int VisualChildrenCount => customVisualCollection.Count;

        protected override Size ArrangeOverride(Size finalSize)
        {
            // An EndPoint of (0,0) skips arranging, so the rectangle keeps its previous placement.
            if(EndPoint.X != 0 || EndPoint.Y != 0)
            {
                Rectangle.Arrange(new Rect(StartPoint, EndPoint));
            }

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return customVisualCollection[index];
        }
    }
}
