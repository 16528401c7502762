using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE
{
    /// <summary>
    /// Defines the selection adorner class.
    /// </summary>
    public class SelectionAdorner : Adorner
    {
        private readonly VisualCollection m_visuals;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The adorned element.</param>
        public SelectionAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // The collection is parented to this adorner so the rectangle becomes a visual child
            // that WPF renders and arranges through it.
            m_visuals = new VisualCollection(this);
            m_visuals.Add(Rectangle);
        }

        /// <summary>
        /// Gets or sets the end point of the selection rectangle.
        /// </summary>
        public Point EndPoint { get; set; }

        /// <summary>
        /// Gets the selection rectangle.
        /// </summary>
        public Rectangle Rectangle { get; } = new Rectangle
        {
            Visibility = Visibility.Hidden,
            IsHitTestVisible = false,
            Stroke = Brushes.Gray
        };
        /// <summary>
        /// Gets or sets the start point of the selection rectangle.
        /// </summary>
        public Point StartPoint { get; set; }

        /// <summary>
        /// Gets the number of child visuals.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return m_visuals.Count; }
        }

        /// <summary>
        /// Recomputes visibility from the current start and end points and requests a new layout;
        /// call it after setting them.
        /// </summary>
        public void Update()
        {
            // Rect normalizes the two corners, so dragging up or left still yields a positive
            // width and height.
            var rect = new Rect(StartPoint, EndPoint);

            // A drag of 10 units or less in either direction keeps the rectangle hidden, so a
            // click or small jitter draws no band; e.g. 40 by 8 stays hidden.
            if (rect.Width > 10 && rect.Height > 10)
            {
                Rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                Rectangle.Visibility = Visibility.Hidden;
            }

            // Asking the adorner layer to update the adorned element makes it re-arrange this
            // adorner, which repositions the rectangle.
            if (Parent is AdornerLayer layer)
            {
                layer.Update(AdornedElement);
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // An end point of exactly (0,0) is taken as no drag yet, so the rectangle is left
            // unarranged.
            if (EndPoint.X == 0 && EndPoint.Y == 0)
            {
                return finalSize;
            }

            Rectangle.Arrange(new Rect(StartPoint, EndPoint));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return m_visuals[index];
        }
    }
}
