/*
 * Shows a selection rectangle spanning StartPoint and EndPoint over the adorned element. Setting
 * either point to a new value asks the parent AdornerLayer to update, and ArrangeOverride then
 * places the single child between the two points.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public partial class RegionSelectAdorner : Adorner
    {
        protected override int VisualChildrenCount => 1;

        public Point EndPoint
        {
            get => _endPoint;
            set
            {
                if (_endPoint == value)
                    return;
                else
                    _endPoint = value;
                UpdateAdornerLayer();
            }
        }
        public Point StartPoint
        {
            get => _startPoint;
            set
            {
                if (_startPoint == value)
                    return;
                else
                    _startPoint = value;

                UpdateAdornerLayer();
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException(nameof(index));

            return m_selectionRect;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Rect(Point, Point) normalises the corners, so dragging up-left works: start (50,40)
            // and end (10,10) give a rectangle at (10,10) sized 40 by 30.
            m_selectionRect.Arrange(new Rect(StartPoint, EndPoint));
            return finalSize;
        }

        private void UpdateAdornerLayer()
        {
            AdornerLayer parent = Parent as AdornerLayer;
            // Without a parent layer, the new point is only stored until the next arrange.
            if (parent is null)
                return;
            parent.Update(AdornedElement);
        }
    }
}
