/*
 * Draws a drag-selection rectangle over the adorned element, between StartPoint and EndPoint.
 * Callers set both points and then call Update. Update shows the rectangle only when it is larger
 * than 10 units on both axes, then asks the adorner layer to refresh, and ArrangeOverride places
 * the rectangle.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE
{
    public partial class SelectionAdorner : Adorner
    {
        public Point EndPoint { get; set; }
        public Point StartPoint { get; set; }

        public Rectangle Rectangle { get { return rectangle; } }

        public void Update()
        {
            // Rect normalises the two corners, so dragging up or left still gives positive sizes:
            // start (50,50) and end (20,70) give width 30 and height 20, which is hidden.
            var rect = new Rect(StartPoint, EndPoint);

            if (rect.Width > 10 && rect.Height > 10)
            {
                rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                rectangle.Visibility = Visibility.Hidden;
            }

            // Parent is null until the adorner is added to a layer, and in that case the update is
            // skipped.
            var layer = (AdornerLayer)Parent;

            if(layer == null)
            {
                return;
            }
            
            layer.Update(AdornedElement);
        }

        protected override int VisualChildrenCount
        {
            get { return drawingVisual.Count; }
        }


        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            // An EndPoint of (0,0) is treated as not yet set, so the rectangle keeps its previous
            // placement.
            if(EndPoint.Y == 0 && EndPoint.X == 0)
            {
                return finalSize;
            }

            rectangle.Arrange(new Rect(StartPoint, EndPoint)); 

            return finalSize;
        }

        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return (Visual)drawingVisual[index];
        }
    }
}
