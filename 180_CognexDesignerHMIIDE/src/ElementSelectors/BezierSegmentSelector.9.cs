/*
 * Draws four small gray square handles over a Bezier segment's start, two control and end points,
 * and lets the user drag each one to move its point. ConfigureAnchor builds each handle once and
 * hooks up its mouse handlers. ArrangeOverride centers each handle on the segment's current
 * coordinates. Mouse down captures the mouse and starts a drag, mouse moves add the scaled offset
 * to the matching point, and mouse up or leave ends the drag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class BezierSegmentSelector : Adorner, IElementSelector
    {
        public IElement SelectedElement => selectedElement;

        protected override int VisualChildrenCount => visualChildren.Count;

        public void ClearSelection()
        {
            // Removal goes through the adorner layer found for the current selection's content; if
            // that content has no adorner layer, nothing happens.
            if (AdornerLayer.GetAdornerLayer((Visual)SelectedElement.Content) is not AdornerLayer layer) return;
            layer.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            // Adding this adorner to the layer of the given element's content is what makes the
            // handles appear; without a layer the call does nothing.
            if (AdornerLayer.GetAdornerLayer((Visual)element.Content) is not AdornerLayer layer) return;
            layer.Add(this);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Each handle is a 10 by 10 square shifted by half its size so it is centered on its
            // point; a StartX of 100 gives a box spanning 95 to 105.
            startHandle.Arrange(new Rect(bezierSegment.StartX - 5, bezierSegment.StartY - 5, 10, 10));
            cubicBezierRotationHandle1.Arrange(new Rect(bezierSegment.Point1X - 5, bezierSegment.Point1Y - 5, 10, 10));
            cubicBezierRotationHandle2.Arrange(new Rect(bezierSegment.Point2X - 5, bezierSegment.Point2Y - 5, 10, 10));
            endHandle.Arrange(new Rect(bezierSegment.Point3X - 5, bezierSegment.Point3Y - 5, 10, 10));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index) => visualChildren[index];

        private void ConfigureAnchor(ref Rectangle anchor, Cursor cursor, int type)
        {
            // A handle that already exists is kept as it is, so repeated calls create neither a
            // second handle nor duplicate event subscriptions.
            if (anchor != null)
                return;

            anchor = new Rectangle
            {
                Fill = new SolidColorBrush(Colors.Gray),
                Tag = -1
            };

            anchor.Cursor = cursor;
            anchor.Height = 10;
            anchor.Width = 10;
            anchor.Opacity = 0.4;

            anchor.Cursor = cursor;
            anchor.MouseDown += new MouseButtonEventHandler(this.AnchorMouseDown);
            anchor.MouseMove += new MouseEventHandler(this.AnchorMouseMove);
            anchor.MouseUp += new MouseButtonEventHandler(this.AnchorMouseUp);
            anchor.MouseLeave += new MouseEventHandler(this.AnchorMouseLeave);

            // Adding the handle to visualChildren is what lets VisualChildrenCount and
            // GetVisualChild expose it to WPF for rendering and hit testing.
            this.visualChildren.Add(anchor);
        }

        private void Adorner_Loaded(FrameworkElement adorner)
        {
            // Width and Height fall back to the adorned element's desired size only when they are
            // unset (NaN).
            if (double.IsNaN(this.Width))
                this.Width = this.AdornedElement.DesiredSize.Width;

            if (double.IsNaN(this.Height))
                this.Height = this.AdornedElement.DesiredSize.Height;
        }

        private void AnchorMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are measured relative to Parent, and capturing the mouse on the pressed
            // handle keeps move events going to it during the drag.
            mousePos = e.GetPosition((IInputElement)Parent);
            e.MouseDevice.Capture((IInputElement)sender);
            isDragging = true;
        }

        private void AnchorMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the handle releases capture and ends the drag, the same as releasing the
            // button.
            e.MouseDevice.Capture((IInputElement)null);
            isDragging = false;
        }

        private void AnchorMouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging)
                return;

            Point position = e.GetPosition((IInputElement)this.Parent);
            // The offset since the last event is multiplied by the shared editor scale, so moving
            // from (10,10) to (13,14) at scale 2 gives (6,8). Storing the new position means each
            // move applies only its own increment.
            Vector vector = Point.Subtract(position, mousePos) * UIEditor.SharedCurrentScale;
            mousePos = position;

            // The sender decides which of the four points moves; a sender that is none of the four
            // handles changes nothing.
            if (sender == cubicBezierRotationHandle1)
            {
                bezierSegment.Point1X = bezierSegment.Point1X + vector.X;
                bezierSegment.Point1Y = bezierSegment.Point1Y + vector.Y;
            }
            else if (sender == cubicBezierRotationHandle2)
            {
                bezierSegment.Point2X = bezierSegment.Point2X + vector.X;
                bezierSegment.Point2Y = bezierSegment.Point2Y + vector.Y;
            }
            else if (sender == endHandle)
            {
                bezierSegment.Point3X = bezierSegment.Point3X + vector.X;
                bezierSegment.Point3Y = bezierSegment.Point3Y + vector.Y;
            }
            else if (sender == startHandle)
            {
                bezierSegment.StartX = bezierSegment.StartX + vector.X;
                bezierSegment.StartY = bezierSegment.StartY + vector.Y;
            }
        }

        private void AnchorMouseUp(object sender, MouseButtonEventArgs e)
        {
            ((MouseDevice)e.MouseDevice).Capture((IInputElement)null);
            isDragging = false;
        }
    }
}
