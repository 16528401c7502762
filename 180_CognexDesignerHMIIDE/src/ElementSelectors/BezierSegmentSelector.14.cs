/*
 * Draws four small square handles in the adorner layer, one on a Bezier segment's start point and
 * one on each of its three control points, and lets the user drag them to move those points.
 * Selecting an element adds this adorner to that element's adorner layer, and clearing removes it.
 * A mouse-down on a handle records the pointer position and captures the mouse. Each move during
 * the drag adds the scaled pointer delta to the coordinates tied to that handle. Mouse-up or
 * mouse-leave releases capture and ends the drag.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors;

public partial class BezierSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
{
    public IElement SelectedElement
    {
        get
        {
            return _selectedElement;
        }
    }

    protected override int VisualChildrenCount
    {
        get
        {
            return _visuals.Count;
        }
    }

    public void ClearSelection()
    {
        // The layer is looked up from the current selected element's content; if none is found,
        // nothing is removed.
        AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(SelectedElement.Content);
        if (adornerLayer == null)
        {
            return;
        }
        adornerLayer.Remove(this);
    }

    public void SelectElement(IElement element)
    {
        // If the content has no adorner layer, the selector is simply not shown.
        AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(element.Content);
        if (adornerLayer != null)
        {
            adornerLayer.Add(this);
        }
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        // Each 10×10 handle is centred on its point by offsetting 5 units; a start point at (100,
        // 40) gives a rect from (95, 35) to (105, 45). Positions come from the segment's
        // coordinates, not from finalSize.
        _end1.Arrange(new Rect(bezierSegment.StartX - 5.0, bezierSegment.StartY - 5.0, 10.0, 10.0));
        _end2.Arrange(new Rect(bezierSegment.Point1X - 5.0, bezierSegment.Point1Y - 5.0, 10.0, 10.0));
        _middle2.Arrange(new Rect(bezierSegment.Point2X - 5.0, bezierSegment.Point2Y - 5.0, 10.0, 10.0));
        _middle.Arrange(new Rect(bezierSegment.Point3X - 5.0, bezierSegment.Point3Y - 5.0, 10.0, 10.0));
        return finalSize;
    }

    protected override Visual GetVisualChild(int index)
    {
        return _visuals[index];
    }

    private void AddMiddleThumb(ref Rectangle rect, Cursor cursor, int index)
    {
        // An existing handle is left as is, so repeated calls add no duplicate visuals or event
        // subscriptions; the ref parameter lets the caller's field receive the new rectangle.
        if (rect != null)
        {
            return;
        }
        rect = new Rectangle
        {
            Fill = new SolidColorBrush(Colors.Gray),
            Tag = -1,
            Cursor = cursor,
            Height = 10.0,
            Width = 10.0,
            Opacity = 0.4
        };
        rect.MouseDown += MThumb_MouseDown;
        rect.MouseMove += Middle_MouseMove;
        rect.MouseUp += MiddleThumb_MouseUp;
        rect.MouseLeave += MiddleThumb_MouseLeave;
        // Adding the handle to _visuals makes it a visual child, counted by VisualChildrenCount
        // and returned by GetVisualChild.
        _visuals.Add(rect);
    }

    private void ResizeAdornerAutomaticallyIfNeeded(FrameworkElement element)
    {
        // Only a size left unset (NaN) is filled from the adorned element's desired size; an
        // explicit size is kept.
        if (double.IsNaN(Width))
        {
            base.Width = AdornedElement.DesiredSize.Width;
        }
        if (double.IsNaN(Height))
        {
            Height = AdornedElement.DesiredSize.Height;
        }
    }

    private void MThumb_MouseDown(object sender, MouseButtonEventArgs e)
    {
        lastPoint = e.GetPosition((IInputElement)base.Parent);
        // Capture keeps move events coming to this handle even if the pointer outruns it.
        e.MouseDevice.Capture((IInputElement)sender);
        shouldMove = true;
    }

    private void MiddleThumb_MouseLeave(object sender, MouseEventArgs e)
    {
        e.MouseDevice.Capture(null);
        shouldMove = false;
    }

    private void Middle_MouseMove(object sender, MouseEventArgs e)
    {
        if (!shouldMove)
        {
            return;
        }
        Point position = e.GetPosition((IInputElement)base.Parent);
        // The delta is measured in the parent's coordinates and multiplied by the shared editor
        // scale, so a 4-unit move at scale 2 shifts the point by 8; lastPoint is reset each time
        // so deltas never double-count.
        Vector vector = (position - lastPoint) * UIEditor.SharedCurrentScale;
        lastPoint = position;
        // The sender decides which point is edited; a sender matching none of the four handles
        // changes nothing.
        if (sender == _end1)
        {
            bezierSegment.StartX += vector.X;
            bezierSegment.StartY += vector.Y;
        }
        else if (sender == _end2)
        {
            bezierSegment.Point1X += vector.X;
            bezierSegment.Point1Y += vector.Y;
        }
        else if (sender == _middle2)
        {
            bezierSegment.Point2X += vector.X;
            bezierSegment.Point2Y += vector.Y;
        }
        else if (sender == _middle)
        {
            IBezierSegment obj = bezierSegment;
            obj.Point3X += vector.X;
            bezierSegment.Point3Y += vector.Y;
        }
    }

    private void MiddleThumb_MouseUp(object sender, MouseButtonEventArgs e)
    {
        // Later moves are ignored until the next mouse-down sets shouldMove again.
        e.MouseDevice.Capture(null);
        shouldMove = false;
    }
}
