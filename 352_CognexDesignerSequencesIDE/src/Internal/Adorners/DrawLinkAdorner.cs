using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    /// <summary>
    /// Adorner that displays a link between two points an sequence.
    /// </summary>
    public class DrawLinkAdorner : Adorner
    {
        /// <summary>
        /// Shape that represents the link to the start point.
        /// </summary>
        private readonly SequenceLinkLine m_Line;

        /// <summary>
        /// Position of the end of the link relative to the adorned element.
        /// </summary>
        private Point m_EndPoint;

        /// <summary>
        /// Position of the start point of the link relative to the adorned element.
        /// </summary>
        private Point m_StartPoint;

        /// <summary>
        /// Indicates if the path is a valid link.
        /// </summary>
        private bool m_IsValidLink;

        /// <summary>
        /// Create a new instance of a <see cref="DrawLinkAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element that this adorner un decorate.</param>
        public DrawLinkAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // The line ignores hit testing, so mouse events during the drag reach the steps
            // underneath rather than the line itself.
            m_Line = new SequenceLinkLine { IsHitTestVisible = false, StrokeThickness = 2 };
            AddVisualChild(m_Line);
        }

        /// <summary>
        /// Gets the number of visual elements in this adorner.
        /// </summary>
        protected override int VisualChildrenCount => 1;

        /// <summary>
        /// Gets or sets the end point of the link.
        /// </summary>
        public Point EndPoint
        {
            get => m_EndPoint;
            set
            {
                // Identical points are skipped so mouse moves that do not change the position
                // cause no extra layout pass.
                if (m_EndPoint == value)
                {
                    return;
                }

                m_EndPoint = value;
                UpdateAdorner();
            }
        }

        /// <summary>
        /// Gets or sets the start point of the link.
        /// </summary>
        public Point StartPoint
        {
            get => m_StartPoint;
            set
            {
                if (m_StartPoint == value)
                {
                    return;
                }

                m_StartPoint = value;
                UpdateAdorner();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the indicator represents a valid link or not.
        /// </summary>
        public bool IsValidLink
        {
            get => m_IsValidLink;
            set
            {
                if (m_IsValidLink == value)
                {
                    return;
                }

                m_IsValidLink = value;

                // Any dash pattern is dropped, so the line is drawn solid whether the link is
                // valid or not.
                m_Line.StrokeDashArray.Clear();

                UpdateAdorner();
            }
        }

        /// <summary>
        /// Gets the visual element associated with a particular index position.
        /// </summary>
        /// <param name="index">The index that specifies the position of a visual element.</param>
        /// <returns>Visual the visual child of the host visual drawing surface.</returns>
        protected override Visual GetVisualChild(int index)
        {
            // There is a single child, so only index 0 is accepted.
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return m_Line;
        }

        /// <summary>
        /// Arrange visible elements in the adorner.
        /// </summary>
        /// <param name="finalSize">Size to arrange the child elements.</param>
        /// <returns>Arranged size of the child elements.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The colour is applied here rather than in the setter, so a change of IsValidLink
            // shows only after the arrange pass that UpdateAdorner requests.
            m_Line.Stroke = IsValidLink ? Brushes.Blue : Brushes.DarkRed;

            m_Line.X1 = m_StartPoint.X;
            m_Line.Y1 = m_StartPoint.Y;

            m_Line.X2 = m_EndPoint.X;
            m_Line.Y2 = m_EndPoint.Y;

            // The line fills the whole adorner from its origin, so X1..Y2 stay in the coordinates
            // of the adorned element.
            m_Line.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));

            return finalSize;
        }

        /// <summary>
        /// Update the adorner after it has been displaced in the parent view.
        /// </summary>
        private void UpdateAdorner()
        {
            // Parent is an AdornerLayer only once the adorner has been added to one. Before that,
            // new points are only stored and are used on the first arrange.
            if (this.Parent is AdornerLayer parent)
            {
                parent.Update(this.AdornedElement);
            }
        }
    }
}
