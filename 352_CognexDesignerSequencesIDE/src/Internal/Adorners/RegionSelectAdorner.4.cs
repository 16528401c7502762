/*
 * Draws a dashed, filled rectangle spanning two points over an adorned element, as a rubber-band
 * region selection. Changing StartPoint or EndPoint asks the owning AdornerLayer to update the
 * adorned element, so WPF arranges the adorner again and ArrangeOverride places the rectangle
 * between the current points.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    using System.Windows.Shapes;

    using Cognex.Designer.Themes.DarkStyle;

    /// <summary>
    /// A region select adorner
    /// </summary>
    public class RegionSelectAdorner : Adorner
    {
        private readonly Rectangle path;

        private Point endPoint;

        private Point startPoint;


        public RegionSelectAdorner(UIElement adornedElement) : base(adornedElement)
        {
           this.path = new Rectangle();
           this.path.IsHitTestVisible = false;
           this.path.Stroke = ColorConstants.SimpleBlack;
           this.path.StrokeDashCap = PenLineCap.Round;
           this.path.StrokeLineJoin = PenLineJoin.Round;
           this.path.StrokeThickness = 0.5;
           // Dashes of 2 and gaps of 3 are multiples of the 0.5 stroke thickness, giving 1-unit
           // dashes and 1.5-unit gaps with rounded caps and joins.
           this.path.StrokeDashArray = new DoubleCollection(new[] {2d, 3d});
           this.path.Fill = ColorConstants.RegionSelectAdornerFillBrush;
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
            // Rect(Point, Point) builds the smallest rectangle containing both points, so a drag
            // in any direction works: start (50,40) and end (10,20) give X=10, Y=20, width 40,
            // height 20.
            this.path.Arrange(new Rect(this.StartPoint, this.EndPoint));

            return finalSize;
        }

        private void UpdateAdorner()
        {
            // With no AdornerLayer parent yet, nothing is requested and the points take effect at
            // the next arrange.
            var layer = this.Parent as AdornerLayer;
            if (layer != null)
            {
                layer.Update(this.AdornedElement);
            }
        }
    }
}
