using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    /// <summary>
    /// Represents an <see cref="Adorner"/> that can be used for selecting shapes by drawing a rectangle.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Because that's how us Cognex folks roll.")]
    public partial class RegionSelectAdorner : Adorner
    {
        #region Fields

        /// <summary>
        /// The only visual child; it must be set and added as a visual child before WPF arranges or
        /// walks the visual tree.
        /// </summary>
        private Rectangle m_ChildRectangle;

        private Point m_EndPoint;

        private Point m_StartPoint;

        #endregion

        #region Methods

        /// <summary>
        /// Gets the child at a specified index from this <see cref="RegionSelectAdorner"/>.
        /// </summary>
        /// <param name="index"> The zero-based index of the child to retrieve. </param>
        /// <returns>The selection rectangle, which is the only child of this <see cref="RegionSelectAdorner"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "This is per spec when an invalid index is used. 'index' must be 0 because the only visual child is 'rectangle'")]
        protected override Visual GetVisualChild(int index)
        {
            // VisualChildrenCount is fixed at 1, so 0 is the only valid index.
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return m_ChildRectangle;
        }

        /// <summary>
        /// Overrides the visual position where this rectangle needs to be drawn.
        /// </summary>
        /// <param name="finalSize">The final area that is available to position this <see cref="RegionSelectAdorner" />.</param>
        /// <returns>The final <see cref="Size"/> of this <see cref="RegionSelectAdorner" />.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Rect(Point, Point) normalises the corners, so a drag up or to the left still gives a
            // positive size: start (50,40) and end (10,10) arrange at (10,10) with size 40x30.
            m_ChildRectangle.Arrange(new Rect(this.StartPoint, this.EndPoint));
            return finalSize;
        }

        /// <summary>
        /// Requests the adorner layer to redraw this <see cref="RegionSelectAdorner"/>.
        /// </summary>
        private void Update()
        {
            // The adorner has no AdornerLayer parent until it is added to one; until then point
            // changes only store the value.
            var adornerLayer = this.Parent as AdornerLayer;
            if (adornerLayer != null)
            {
                adornerLayer.Update(this.AdornedElement);
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the end location where the rectangle needs to be drawn.
        /// </summary>
        public Point EndPoint
        {
            get
            {
                return m_EndPoint;
            }

            set
            {
                // The redraw is requested only when the point actually changes.
                if (m_EndPoint != value)
                {
                    m_EndPoint = value;
                    this.Update();
                }
            }
        }

        /// <summary>
        /// Gets or sets the start location where the rectangle needs to be drawn.
        /// </summary>
        public Point StartPoint
        {
            get
            {
                return m_StartPoint;
            }

            set
            {
                if (m_StartPoint != value)
                {
                    m_StartPoint = value;
                    this.Update();
                }
            }
        }

        /// <summary>
        /// Gets the visual child-count for this <see cref="RegionSelectAdorner" />. Since the rectangle is its only child this will always be 1.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return 1;
            }
        }
        #endregion
    }
}
