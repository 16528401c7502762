using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    /// <summary>
    /// Represents an <see cref="Adorner"/> that can be used for visualizing the temporary drawing of a link between two shapes in a sequence.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Because that's how us Cognex folks roll.")]
    public partial class DrawLinkAdorner : Adorner
    {
        #region Fields

        /// <summary>
        /// The only visual child; nothing shown assigns it, so it must be set and added as a visual
        /// child before the first arrange or GetVisualChild call.
        /// </summary>
        private SequenceLinkLine m_Link;

        private Point m_EndPoint;

        private Point m_StartPoint;

        private bool m_HasValidTarget;

        #endregion

        #region Methods

        /// <summary>
        /// Gets the child at a specified index from this <see cref="DrawLinkAdorner"/>.
        /// </summary>
        /// <param name="index"> The zero-based index of the child to retrieve. </param>
        /// <returns>The temporary link, which is the only child of this <see cref="DrawLinkAdorner"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "This is per spec when an invalid index is used. 'index' must be 0 because the only visual child is 'link'")]
        protected override Visual GetVisualChild(int index)
        {
            // VisualChildrenCount is fixed at 1, so 0 is the only index WPF may request; any other
            // index is out of range.
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            return m_Link;
        }

        /// <summary>
        /// Overrides the visual position where this way-point of a temporary link needs to be drawn.
        /// </summary>
        /// <param name="finalSize">The final area that is available to position this <see cref="DrawLinkAdorner" />.</param>
        /// <returns>The final <see cref="Size"/> of this <see cref="DrawLinkAdorner" />.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // All four coordinates and the stroke are refreshed on every arrange, so the line
            // follows the current points rather than only the ones that changed.
            m_Link.Y2 = EndPoint.Y;
            // The colour is picked here at arrange time, not in the IsValidLink setter, so a
            // change of validity only shows after the redraw that setter requests.
            m_Link.Stroke = IsValidLink ? Brushes.Blue : Brushes.DarkRed;
            m_Link.X1 = StartPoint.X;
            m_Link.X2 = EndPoint.X;
            m_Link.Y1 = StartPoint.Y;
            // The line is arranged across the whole adorner area because X1/Y1/X2/Y2 are already
            // in adorner coordinates.
            m_Link.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));

            return finalSize;
        }

        /// <summary>
        /// Requests the adorner layer to redraw this <see cref="DrawLinkAdorner"/>.
        /// </summary>
        private void Update()
        {
            // Parent is null until the adorner is added to a layer; changes made before then are
            // still picked up by the first arrange.
            var adornerLayer = this.Parent as AdornerLayer;
            if (adornerLayer != null)
            {
                adornerLayer.Update(this.AdornedElement);
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the end location where the temporary way-point needs to be drawn.
        /// </summary>
        public Point EndPoint
        {
            get
            {
                return m_EndPoint;
            }

            set
            {
                // Setting the same point again skips the redraw, which keeps mouse-move updates
                // with no change cheap.
                if (m_EndPoint != value)
                {
                    m_EndPoint = value;
                    this.Update();
                }
            }
        }

        /// <summary>
        /// Gets or sets the start location where the temporary way-point needs to be drawn.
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
        /// Gets or sets a value indicating whether the temporary link used for drawing is valid.
        /// If the link is valid, a solid blue line will be drawn between the source and the target.
        /// If the link is not valid, a solid dark red line will be drawn.
        /// </summary>
        public bool IsValidLink
        {
            get
            {
                return m_HasValidTarget;
            }

            set
            {
                if (m_HasValidTarget != value)
                {
                    m_HasValidTarget = value;
                    // Clearing the dash array makes the line solid in both states, as the summary
                    // describes.
                    m_Link.StrokeDashArray.Clear();

                    this.Update();
                }
            }
        }

        /// <summary>
        /// Gets the visual child-count for this <see cref="DrawLinkAdorner" />. Since the link is its only child this will always be 1.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // Must match GetVisualChild, which accepts only index 0.
                return 1;
            }
        }

        #endregion
    }
}
