/*
 * Draws a rubber-band rectangle between StartPoint and EndPoint over the adorned element. The
 * caller sets both points and then calls Update, which shows the rectangle only once both sides
 * exceed 10 units and asks the adorner layer to refresh. ArrangeOverride then lays the rectangle
 * out across the two points.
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
        public Point EndPoint
        {
            get
            {
                return this._endPoint;
            }
            set
            {
                this._endPoint = value;
            }
        }
        public Rectangle Rectangle
        {
            get
            {
                return this._rect;
            }
        }
        public Point StartPoint
        {
            get
            {
                return this._startPoint;
            }
            set
            {
                this._startPoint = value;
            }
        }
        protected override int VisualChildrenCount
        {
            get
            {
                return this._visualCollection.Count;
            }
        }
        public void Update()
        {
            // Rect normalises the two corners, so dragging up and to the left still gives a
            // positive width and height.
            Rect rect = new Rect(this.StartPoint, this.EndPoint);
            // With start (0,0) and end (15,8), the width is 15 but the height is 8, so the
            // rectangle stays hidden.
            if (rect.Width > 10.0 && rect.Height > 10.0)
            {
                this.Rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                this.Rectangle.Visibility = Visibility.Hidden;
            }
            // Base.Parent is null while the adorner is not in a layer, and in that case no layer
            // update is asked for.
            AdornerLayer parent = (AdornerLayer)base.Parent;
            if (parent == null)
            {
                return;
            }
            parent.Update(base.AdornedElement);
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            Point endPoint = this.EndPoint;
            // An EndPoint of (0,0) counts as not set, and the rectangle is not arranged.
            if (endPoint.X != 0.0 || endPoint.Y != 0.0)
            {
                this.Rectangle.Arrange(new Rect(this.StartPoint, this.EndPoint));
            }
            return finalSize;
        }
        protected override Visual GetVisualChild(int index)
        {
            return this._visualCollection[index];
        }
    }
}
