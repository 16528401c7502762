/*
 * Draws one straight stroke from StartPoint to EndPoint over the adorned element. It is blue while
 * IsValidLink is true and dark red otherwise. Each setter stores a changed value and asks the
 * parent AdornerLayer to update the adorned element. ArrangeOverride then copies the stored points
 * and colour onto the single visual child.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public partial class DrawLinkAdorner : Adorner
    {
        protected override int VisualChildrenCount => 1;

        public Point EndPoint
        {
            get => _endPoint;
            set
            {
                // Assigning the current value returns early, so repeated mouse positions cause no
                // extra layout pass.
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
        public bool IsValidLink
        {
            get => _IsValidLink;
            set
            {
                if (_IsValidLink == value)
                    return;
                else
                    _IsValidLink = value;

                // The dash pattern is cleared whenever validity flips, so the stroke draws solid
                // after a change.
                _adornerSkeleton.StrokeDashArray.Clear();
                UpdateAdornerLayer();
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0)
                throw new ArgumentOutOfRangeException(nameof(index));

            return _adornerSkeleton;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _adornerSkeleton.Stroke = IsValidLink ? Brushes.Blue : Brushes.DarkRed;
            _adornerSkeleton.X1 = StartPoint.X;
            _adornerSkeleton.Y1 = StartPoint.Y;
            _adornerSkeleton.X2 = EndPoint.X;
            _adornerSkeleton.Y2 = EndPoint.Y;
            // The child is arranged over the whole adorner area with its origin at the top left,
            // so the stored points are in the adorned element's coordinates.
            _adornerSkeleton.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
            return finalSize;
        }

        private void UpdateAdornerLayer()
        {
            // Before the adorner is added to a layer, Parent is null and only the stored value
            // changes; it is drawn at the next arrange.
            AdornerLayer parent = Parent as AdornerLayer;
            if (parent is null)
                return;
            parent.Update(AdornedElement);
        }
    }
}
