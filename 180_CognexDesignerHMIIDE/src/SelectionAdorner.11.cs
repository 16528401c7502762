/*
 * Draws a drag-selection rectangle over the adorned element: callers set StartPoint and EndPoint,
 * then call Update, which shows the rectangle only past 10 units each way and asks the adorner
 * layer to re-arrange, so ArrangeOverride places it between the two points.
 */
namespace Cognex.Designer.HMI.IDE
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Shapes;

    public partial class SelectionAdorner : System.Windows.Documents.Adorner
    {
        public System.Windows.Point EndPoint { get; set; }
        public System.Windows.Shapes.Rectangle Rectangle { get; }
        public System.Windows.Point StartPoint { get; set; }
        protected override int VisualChildrenCount { get { return this.visualChildren.Count; } }
        public void Update()
        {
            var rect = new Rect(this.StartPoint, this.EndPoint);

            // Both sides must exceed 10, so an 8 by 40 drag stays hidden.
            if (rect.Width > 10d && rect.Height > 10d)
            {
                this.Rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                this.Rectangle.Visibility = Visibility.Hidden;
            }

            // Parent is null until the adorner joins a layer; Update then only sets visibility.
            var layer = (AdornerLayer)this.Parent;
            if (layer != null)
            {
                layer.Update(this.AdornedElement);
            }
        }
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            var endpoint = this.EndPoint;         
            // An EndPoint of (0,0) counts as unset, so no arrangement happens.
            if (endpoint.X == 0 && endpoint.Y == 0) return finalSize;

            this.Rectangle.Arrange(new Rect(this.StartPoint, this.EndPoint));

            return finalSize;
        }
        protected override Visual GetVisualChild(int index) { return this.visualChildren[index]; }
    }
}
