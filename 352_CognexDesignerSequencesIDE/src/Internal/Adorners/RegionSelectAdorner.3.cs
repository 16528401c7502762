/*
 * Draws a selection rectangle over the adorned element, spanning the two corner points that
 * callers set. Changing either point asks the owning adorner layer to update that element, which
 * leads WPF to arrange the adorner again, and arranging places the single rectangle child between
 * StartPoint and EndPoint. The rectangle is stroked with the system highlight brush.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public class RegionSelectAdorner : Adorner
    {
        private readonly Rectangle _rectangle;
        private Point _endPoint;
        private Point _startPoint;

        public RegionSelectAdorner(UIElement adornedElement) : base(adornedElement)
        {
            _rectangle = new Rectangle { Stroke = SystemColors.HighlightBrush };
            AddVisualChild(_rectangle);
        }

        public Point EndPoint
        {
            get => _endPoint; set
            {
                // Skipping equal values avoids asking the adorner layer for a layout pass when
                // nothing moved.
                if (_endPoint == value)
                    return;
                _endPoint = value;
                RefreshAdornerLayer();
                return;
            }
        }

        public Point StartPoint
        {
            get => _startPoint; set
            {
                if (_startPoint == value)
                    return;
                _startPoint = value;
                RefreshAdornerLayer();
                return;
            }
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException(nameof(index));
            return _rectangle;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Rect(Point, Point) covers both points whatever their order, so dragging up and to
            // the left still works: (50,40) and (10,10) give x 10, y 10, width 40, height 30.
            _rectangle.Arrange(new Rect(StartPoint, EndPoint));
            return finalSize;
        }

        private void RefreshAdornerLayer()
        {
            // Parent stays null until the adorner is added to a layer, so points set before then
            // are only stored and take effect at the first arrange.
            var adornerLayer = Parent as AdornerLayer;
            if (adornerLayer == null)
                return;
            adornerLayer.Update(AdornedElement);
        }
    }
}
