using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE
{
    /// <summary>Implementation class of Adorner</summary>
    public partial class SelectionAdorner : Adorner
    {
        /// <summary>
        /// Property accessor for _endPoint
        /// </summary>
        /// <value>
        /// _endPoint
        /// </value>
        public Point EndPoint { get; set; }

        /// <summary>
        /// Property accessor for child
        /// </summary>
        /// <value>child</value>
        public Rectangle Rectangle => child;

        /// <summary>
        /// Property accessor for _startPoint
        /// </summary>
        /// <value>
        /// _startPoint
        /// </value>
        public Point StartPoint { get; set; }

        protected override int VisualChildrenCount => visualChildren.Count;

        /// <summary>
        /// Public method which update the position and shape of the adorner
        /// </summary>
        public void Update()
        {
            var rect = new Rect(this.StartPoint, this.EndPoint);

            // Both sides must exceed 10 units, so a thin drag along one axis stays hidden; a 200
            // by 5 drag is still too short in height.
            if (rect.Width > 10 && rect.Height > 10)
            {
                this.Rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden rather than collapsed, so the rectangle still takes part in layout while
                // a small drag is in progress.
                this.Rectangle.Visibility = Visibility.Hidden;
            }

            // Parent is null until the adorner has been added to a layer, and then no refresh is
            // requested.
            var layer = (AdornerLayer)this.Parent;

            if (layer != null)
            {
                layer.Update(this.AdornedElement);
            }
        }

        /// <summary>
        /// Update the geometry of the children
        /// </summary>
        /// <param name="finalSize">finalSize</param>
        /// <returns>Size</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var p = this.EndPoint;
            // An end point of exactly (0,0) is treated as not yet set, so the rectangle is not
            // arranged.
            if (p.X != 0 || p.Y != 0)
            {
                // Rect normalizes the two corners, so dragging up or left still gives a positive
                // width and height.
                this.child.Arrange(new Rect(this.StartPoint, this.EndPoint));
            }

            return finalSize;
        }

        /// <summary>
        /// Get visual child
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>Visual</returns>
        protected override Visual GetVisualChild(int index)
        {
            return this.visualChildren[index];
        }
    }
}
