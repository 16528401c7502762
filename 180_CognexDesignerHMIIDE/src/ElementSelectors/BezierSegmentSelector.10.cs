/*
 * Shows four gray, semi-transparent 10-by-10 handles over a cubic Bezier segment's start point,
 * two control points and end point, and lets the user drag them to move those points.
 * SelectElement and ClearSelection add this adorner to, or remove it from, the adorner layer above
 * the element's content. A drag starts on mouse down, which records the pointer and captures the
 * mouse. Each move adds the scaled pointer change to the dragged handle's segment coordinates, and
 * mouse up or leave ends the drag.
 */
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class BezierSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
    {
        public IElement SelectedElement
        { get { return _selectedElement; } }

        public void ClearSelection()
        {
            // Uses the currently selected element; if its content has no adorner layer, nothing is
            // removed.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)SelectedElement.Content);
            if (layer == null)
            { return; }

            layer.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            // Without an adorner layer above the content, selection silently does nothing.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)element.Content);
            if (layer == null)
            { return; }

            layer.Add(this);
        }

        protected override int VisualChildrenCount
        {
            // The count and GetVisualChild both read _visualChildren, which AddThumb fills, so
            // they always agree.
            get { return _visualChildren.Count; }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Offsetting each 10-by-10 rectangle by 5 centers the handle on its point; StartX 100
            // gives a rectangle spanning 95 to 105.
            _start.Arrange(new Rect(_segment.StartX - 5, _segment.StartY - 5, 10, 10));
            _point1.Arrange(new Rect(_segment.Point1X - 5, _segment.Point1Y - 5, 10, 10));
            _point2.Arrange(new Rect(_segment.Point2X - 5, _segment.Point2Y - 5, 10, 10));
            _end.Arrange(new Rect(_segment.Point3X - 5, _segment.Point3Y - 5, 10, 10));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        private void AddThumb(ref Rectangle thumb, Cursor cursor, int tag)
        {
            // An existing thumb is kept, so repeated calls add no duplicate visual children.
            if (thumb != null)
            { return; }

            thumb = new Rectangle() { Fill = new SolidColorBrush(Colors.Gray), Tag = -1, Cursor = cursor };
            thumb.Height = 10;
            thumb.Width = 10;
            thumb.Opacity = 0.4;
            thumb.Cursor = cursor;
            thumb.MouseDown += new MouseButtonEventHandler(thumbMouseDown);
            thumb.MouseUp += new MouseButtonEventHandler(thumbMouseUp);
            thumb.MouseMove += new MouseEventHandler(thumbMouseMove);
            thumb.MouseLeave += new MouseEventHandler(thumbMouseLeave);

            _visualChildren.Add(thumb);
        }

        private void AdornerOnSizeChanged(FrameworkElement sender)
        {
            // NaN means no explicit size was set, so the adorned element's desired size is used
            // instead.
            if (double.IsNaN(this.Width))
            { this.Width = this.AdornedElement.DesiredSize.Width; }

            if (double.IsNaN(this.Height))
            { this.Height = this.AdornedElement.DesiredSize.Height; }
        }

        void thumbMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps move events reaching this thumb even when the pointer runs
            // ahead of it.
            _clickPos = e.GetPosition(this.Parent as IInputElement);
            e.MouseDevice.Capture(sender as IInputElement);
            _inDrag = true;
        }

        void thumbMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the thumb ends the drag just as releasing the button does.
            e.MouseDevice.Capture(null);
            _inDrag = false;
        }

        void thumbMouseMove(object sender, MouseEventArgs e)
        {
            if (!_inDrag)
            { return; }

            Point pos = e.GetPosition(this.Parent as IInputElement);
            // Only the change since the last event is used, scaled by UIEditor.SharedCurrentScale;
            // a 4-pixel move at scale 2 shifts the point by 8.
            Vector vector = (pos - _clickPos) * UIEditor.SharedCurrentScale;

            if (sender == _start)
            {
                _segment.StartX += vector.X;
                _segment.StartY += vector.Y;
            }
            else if (sender == _point1)
            {
                _segment.Point1X += vector.X;
                _segment.Point1Y += vector.Y;
            }
            else if (sender == _point2)
            {
                _segment.Point2X += vector.X;
                _segment.Point2Y += vector.Y;
            }
            else if (sender == _end)
            {
                _segment.Point3X += vector.X;
                _segment.Point3Y += vector.Y;
            }

            // Resetting the reference point makes the next move apply only its own increment.
            _clickPos = pos;
        }

        void thumbMouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            _inDrag = false;
        }
    }
}
