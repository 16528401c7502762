namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
    #region Using Clauses

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Shapes;

    #endregion

    /// <summary>
    /// Adorner that displays a selection rectangle between a start point and an end point.
    /// </summary>
    internal partial class SelectionAdorner : Adorner
    {
        #region Fields

        /// <summary>
        /// The end point of the selection.
        /// </summary>
        private Point endPoint;

        /// <summary>
        /// The start point of the selection.
        /// </summary>
        private Point startPoint;

        /// <summary>
        /// The rectangle which represents the selection.
        /// </summary>
        private Rectangle rectangle;

        /// <summary>
        /// The visual children of the adorner.
        /// </summary>
        private VisualCollection children;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the end point of the selection.
        /// </summary>
        /// <value>
        /// The end point of the selection.
        /// </value>
        public Point EndPoint
        {
            get { return this.endPoint; }
            set { this.endPoint = value; }
        }

        /// <summary>
        /// Gets or sets the start point of the selection.
        /// </summary>
        /// <value>
        /// The start point of the selection.
        /// </value>
        public Point StartPoint
        {
            get { return this.startPoint; }
            set { this.startPoint = value; }
        }

        /// <summary>
        /// Gets the rectangle which represents the selection.
        /// </summary>
        /// <value>
        /// The rectangle.
        /// </value>
        public Rectangle Rectangle
        {
            get { return this.rectangle; }
        }

        #endregion

        /// <summary>
        /// Updates the rectangle.
        /// </summary>
        public void Update()
        {
            Rect rect = new Rect(this.StartPoint, this.EndPoint);
            // WPF's Rect constructor from two points normalizes them, so dragging up or left still
            // gives a non-negative width and height. Both sides must exceed 10, so a 50 by 8 drag
            // stays hidden.
            if (rect.Width > 10 && rect.Height > 10)
            {
                this.rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden, not Collapsed, keeps the rectangle taking part in layout so the arrange
                // step still places it while it is invisible.
                this.rectangle.Visibility = Visibility.Hidden;
            }

            // Parent is only an AdornerLayer once the adorner has been added to one; before that
            // the layer update is skipped and only the visibility changes.
            AdornerLayer adornerLayer = this.Parent as AdornerLayer;
            if (adornerLayer != null)
            {
                // Setting the points does not invalidate layout by itself, so this call is what
                // makes the layer re-run ArrangeOverride with the new points.
                adornerLayer.Update(this.AdornedElement);
            }
        }

        #region Protected members

        /// <summary>
        /// Gets the number of visual child elements within this element.
        /// </summary>
        /// <returns>Number of children in <see cref="VisualCollection"/>.</returns>
        protected override int VisualChildrenCount
        {
            get { return this.children.Count; }
        }

        /// <summary>
        /// Implements any custom measuring behavior for the adorner.
        /// </summary>
        /// <param name="finalSize">A <see cref="Size"/> object representing the final size that was set by the <see cref="VisualCollection"/>.</param>
        /// <returns>
        /// A <see cref="Size"/> object representing the amount of layout space needed by the adorner.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // An end point of (0,0) is treated as no selection yet, and the rectangle keeps its
            // previous arrangement. A real drag that ends exactly at the origin is also skipped.
            if (this.endPoint.X != 0 || this.endPoint.Y != 0)
            {
                // The rectangle is placed in the adorner's own coordinates, so both points must be
                // relative to the adorned element.
                this.rectangle.Arrange(new Rect(this.StartPoint, this.EndPoint));
            }

            // The adorner takes the full size it is given; only the child rectangle is limited to
            // the selection.
            return finalSize;
        }

        /// <summary>
        /// Overrides <see cref="Visual.GetVisualChild"/>, and returns a child at the specified index from a collection of child elements.
        /// </summary>
        /// <param name="index">The zero-based index of the requested child element in the collection.</param>
        /// <returns>
        /// The requested child element. This should not return null; if the provided
        /// index is out of range, an exception is thrown.
        /// </returns>
        protected override Visual GetVisualChild(int index)
        {
            return this.children[index];
        }

        #endregion
    }
}
