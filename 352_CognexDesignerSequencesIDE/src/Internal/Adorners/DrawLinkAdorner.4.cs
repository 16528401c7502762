/*
 * Draws a straight line between two points over an adorned element as a preview while a link is
 * drawn, blue when IsValidLink is true and dark red otherwise. Setting StartPoint, EndPoint or
 * IsValidLink to a new value asks the owning AdornerLayer to update, so WPF arranges the adorner
 * again and ArrangeOverride copies the stored points and colour onto the single line child.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    using Cognex.Designer.Sequences.IDE.Internal.Shapes;

    using System.ComponentModel;

    public class DrawLinkAdorner : Adorner
    {
        private readonly SequenceLinkLine path;

        private Point endPoint;

        private Point startPoint;

        private bool isValidLink;

        public DrawLinkAdorner(UIElement adornedElement) : base(adornedElement)
        {
            // The line ignores hit tests, so mouse events during the drag reach the elements under
            // the pointer rather than the preview.
            this.path = new SequenceLinkLine() { IsHitTestVisible = false };
            this.path.StrokeThickness = 2;
            this.AddVisualChild(this.path);
        }

        protected override int VisualChildrenCount => 1;

        public Point EndPoint
        {
            get
            {
                return this.endPoint;
            }

            set
            {
                if (this.endPoint != value)
                {
                    this.endPoint = value;
                    this.UpdateAdorner();
                }
            }
        }

        public Point StartPoint
        {
            get
            {
                return this.startPoint;
            }

            set
            {
                if (this.startPoint != value)
                {
                    this.startPoint = value;
                    this.UpdateAdorner();
                }
            }
        }

        public bool IsValidLink
        {
            get
            {
                return this.isValidLink;
            }

            set
            {
                if (this.isValidLink != value)
                {
                    this.isValidLink = value;
                    // Any dash pattern is removed whenever validity changes; the matching colour
                    // is applied later in ArrangeOverride.
                    this.path.StrokeDashArray.Clear();
                    this.UpdateAdorner();
                }
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            return this.path;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            this.path.X1 = this.startPoint.X;
            this.path.Y1 = this.startPoint.Y;
            this.path.X2 = this.endPoint.X;
            this.path.Y2 = this.endPoint.Y;

            this.path.Stroke = IsValidLink ? Brushes.Blue : Brushes.DarkRed;

            // The line is arranged over the whole adorner area, so its endpoints stay in the
            // adorned element's coordinates.
            this.path.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));

            return finalSize;
        }

        private void UpdateAdorner()
        {
            // Until the adorner sits in an AdornerLayer no update is requested; new values show at
            // the next arrange.
            var layer = this.Parent as AdornerLayer;
            if (layer != null)
            {
                layer.Update(this.AdornedElement);
            }
        }
    }
}
