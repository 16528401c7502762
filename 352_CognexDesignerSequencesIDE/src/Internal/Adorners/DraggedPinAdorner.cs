/*
 * Draws a dragged pin as one child shape placed by a center point and a line end X. Each setter
 * keeps a new value only if it differs by at least 1e-05, then asks the parent AdornerLayer to
 * update. The arrange pass then copies the three values onto the shape and stretches it over the
 * full final size.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public partial class DraggedPinAdorner : Adorner
    {
        public double CenterX
        {
            get { return this.centerX; }
            set
            {
                // Changes under 1e-05 are ignored, so tiny drag jitter does not cause a relayout.
                if (Math.Abs(this.centerX - value) < 1e-05) return;
                this.centerX = value;
                this.InvalidateArrange();
            }
        }

        public double CenterY
        {
            get { return this.centerY; }
            set
            {
                if (Math.Abs(this.centerY - value) < 1e-05) return;
                this.centerY = value;
                this.InvalidateArrange();
            }
        }

        public double LineEndX
        {
            get { return this.lineEndX; }
            set
            {
                if (Math.Abs(this.lineEndX - value) < 1e-05) return;
                this.lineEndX = value;
                this.InvalidateArrange();
            }
        }

        /// <summary>
        /// The shape is the only child, so 0 is the only valid index.
        /// </summary>
        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException(nameof(index));

            return this.shape;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The values reach the shape only here, during an arrange pass, not in the setters.
            this.shape.CenterX = this.centerX;
            this.shape.CenterY = this.centerY;
            this.shape.LineEndX = this.lineEndX;
            this.shape.Arrange(new Rect(0.0, 0.0, finalSize.Width, finalSize.Height));
            return finalSize;
        }

        private void InvalidateArrange()
        {
            // If the adorner is not yet in a layer, the update is skipped, but the stored value is
            // still applied on the next arrange.
            var adornerLayer = this.Parent as AdornerLayer;
            if (adornerLayer == null)
                return;
            adornerLayer.Update(this.AdornedElement);
        }
    }
}
