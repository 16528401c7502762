using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    /// <summary>
    /// Adorner class that draws a selection rectangle used to select multiple steps in a visual sequence.
    /// </summary>
    public class RegionSelectAdorner : Adorner
    {
        /// <summary>
        /// Rectangle of selection.
        /// </summary>
        private readonly Rectangle m_SelectionRectangle;

        /// <summary>
        /// Position of the end of the selection relative to the adorned element.
        /// </summary>
        private Point m_EndPoint;

        /// <summary>
        /// Position of the start of the selection relative to the adorned element.
        /// </summary>
        private Point m_StartPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegionSelectAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">Element that is adorned.</param>
        public RegionSelectAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // The outline is thin and dashed, and the fill has alpha 96 of 255 (about 38%), so the
            // steps under the selection stay visible. The rectangle ignores hit testing so the
            // canvas keeps getting the drag events.
            Rectangle rectangle = new Rectangle
            {
                IsHitTestVisible = false,
                Stroke = Brushes.Black,
                StrokeDashCap = PenLineCap.Round,
                StrokeLineJoin = PenLineJoin.Round,
                StrokeThickness = 0.5,
                StrokeDashArray = new DoubleCollection(new double[] { 2, 3 }),
                Fill = new SolidColorBrush(Color.FromArgb(96, 100, 149, 237))
            };

            this.m_SelectionRectangle = rectangle;
        }

        /// <summary>
        /// Gets the number of visual elements in this adorner.
        /// </summary>
        protected override int VisualChildrenCount => 1;

        /// <summary>
        /// Gets or sets the end of the selection.
        /// </summary>
        public Point EndPoint
        {
            get => this.m_EndPoint;
            set
            {
                // Identical points are skipped to avoid redundant layout passes while the mouse is
                // held still.
                if (this.m_EndPoint == value)
                {
                    return;
                }

                this.m_EndPoint = value;
                this.UpdateParent();
            }
        }

        /// <summary>
        /// Gets or sets the start of the selection.
        /// </summary>
        public Point StartPoint
        {
            get => this.m_StartPoint;
            set
            {
                if (this.m_StartPoint == value)
                {
                    return;
                }

                this.m_StartPoint = value;
                this.UpdateParent();
            }
        }

        /// <summary>
        /// Gets the visual element associated with a particular index position.
        /// </summary>
        /// <param name="index">The index that specifies the position of a visual element.</param>
        /// <returns>Visual the visual child of the host visual drawing surface.</returns>
        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return this.m_SelectionRectangle;
        }

        /// <summary>
        /// Arrange visible elements in the adorner.
        /// </summary>
        /// <param name="finalSize">Size to arrange the child elements.</param>
        /// <returns>Arranged size of the child elements.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Rect(Point, Point) normalises the corners, so dragging up or left still gives a
            // positive size. For example, start (50,40) and end (10,10) give a rect at (10,10) of
            // size 40x30. Equal points give an empty rect.
            this.m_SelectionRectangle.Arrange(new Rect(this.StartPoint, this.EndPoint));
            return finalSize;
        }

        /// <summary>
        /// Update this adorner in its parent.
        /// </summary>
        private void UpdateParent()
        {
            // Outside an AdornerLayer the points are only stored and take effect on the next
            // arrange.
            if (this.Parent is AdornerLayer adornerLayer)
            {
                adornerLayer.Update(this.AdornedElement);
            }
        }
    }
}
