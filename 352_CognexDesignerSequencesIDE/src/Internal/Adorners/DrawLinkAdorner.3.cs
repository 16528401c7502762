/*
 * Draws a single link line over an adorned element from StartPoint to EndPoint, blue while
 * IsValidLink is true and dark red otherwise. Each property setter stores its value and asks the
 * owning AdornerLayer to refresh the adorner. ArrangeOverride then copies the points and stroke
 * colour onto the line and lays it out.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    using Cognex.Designer.Sequences.IDE.Internal.Shapes;
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    public class DrawLinkAdorner : Adorner
    {
        #region Construction
        public DrawLinkAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // The LinkLine field initializer has already run, so the line exists here; registering
            // it as a visual child is what lets it render, and it must agree with
            // VisualChildrenCount and GetVisualChild.
            this.AddVisualChild(this.LinkLine);
        }
        #endregion

        #region Events
        #endregion

        #region Services
        #endregion

        #region Methods
        /// <summary>
        /// Fixed at 1 because the constructor adds exactly one child.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0) { throw new ArgumentOutOfRangeException("index"); }
            return this.LinkLine;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            this.LinkLine.Stroke = this.IsValidLink ? Brushes.Blue : Brushes.DarkRed;
            this.LinkLine.X1 = this.StartPoint.X;
            this.LinkLine.Y1 = this.StartPoint.Y;
            this.LinkLine.X2 = this.EndPoint.X;
            this.LinkLine.Y2 = this.EndPoint.Y;
            // Arranging over the whole adorner size keeps the X1/Y1/X2/Y2 values in the adorner's
            // own coordinates.
            this.LinkLine.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));

            return finalSize;
        }
        #endregion

        #region Properties
        public Point EndPoint
        {
            get { return this.endPoint; }
            set
            {
                // Equal values return early, so repeated mouse moves to the same point cause no
                // extra layer updates.
                if (this.endPoint == value) { return; }
                this.endPoint = value;

                this.UpdateParent();
            }
        }

        public bool IsValidLink
        {
            get { return this.isValidLink; }
            set
            {
                if (this.isValidLink != value)
                {
                    this.isValidLink = value;
                    // Any dash pattern on the line is cleared whenever validity flips.
                    this.LinkLine.StrokeDashArray.Clear();

                    this.UpdateParent();
                }
            }
        }

        public Point StartPoint
        {
            get { return this.startPoint; }
            set
            {
                if (this.startPoint == value) { return; }
                this.startPoint = value;

                this.UpdateParent();
            }
        }
        #endregion

        #region Helpers
        private void UpdateParent()
        {
            // Before the adorner sits in an AdornerLayer, setters only store values, which the
            // next arrange applies.
            if (this.Parent is AdornerLayer parent)
                parent.Update(this.AdornedElement);
        }
        #endregion

        #region Fields
        /// <summary>
        /// IsHitTestVisible false keeps the line out of hit-testing, so it does not block mouse
        /// input to elements beneath it.
        /// </summary>
        public SequenceLinkLine LinkLine = new SequenceLinkLine()
        {
            IsHitTestVisible = false,
            StrokeThickness = 3.0,
        };
        Point endPoint;
        Point startPoint;
        bool isValidLink;
        #endregion
    }
}
