/*
 * An adorner that draws four small draggable squares over a Bezier segment's start point, two
 * control points and end point, and moves a point when its square is dragged. Selecting an element
 * adds the adorner to the adorner layer of that element's content, and clearing removes it.
 * configGrip creates each square, wires it to the shared mouse handlers and adds it to
 * visualChildren, which the adorner reports as its visual children. A press captures the mouse and
 * sets isResizing, each move adds the scaled pointer delta to that grip's coordinates, and release
 * or leave ends the drag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using System.Windows.Input;
using System.Windows.Documents;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class BezierSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
    {
        public IElement SelectedElement
        {
            get
            {
                return elementSelected;
            }
        }

        public void ClearSelection()
        {
            // Looks up the layer from elementSelected, so it needs a selected element; with no
            // layer found nothing is removed.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(elementSelected.Content);
            if (adornerLayer != null)
            {
                adornerLayer.Remove(this);
            }
        }

        public void SelectElement(IElement element)
        {
            // If the content has no adorner layer above it, the adorner is not shown.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(element.Content);
            if (adornerLayer != null)
            {
                adornerLayer.Add(this);
            }
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return visualChildren.Count;
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Each 10x10 rect is shifted by 5 so the grip is centred on its point, e.g. a start at
            // (100, 40) gives a rect from (95, 35) to (105, 45).
            pointRectStart.Arrange(new Rect(segment.StartX - 5, segment.StartY - 5, 10, 10));
            pointLine1.Arrange(new Rect(segment.Point1X - 5, segment.Point1Y - 5, 10, 10));
            pointLine2.Arrange(new Rect(segment.Point2X - 5, segment.Point2Y - 5, 10, 10));
            pointRectEnd.Arrange(new Rect(segment.Point3X - 5, segment.Point3Y - 5, 10, 10));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            // Indexes follow the order in which configGrip added the grips.
            return (Visual)visualChildren[index];
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        private void sizeToAdornedElement(FrameworkElement element)
        {
            // Only an unset (NaN) width or height is taken from the adorned element's desired
            // size; explicit sizes are kept.
            if (double.IsNaN(this.Width))
            {
                this.Width = this.AdornedElement.DesiredSize.Width;
            }
            if (double.IsNaN(this.Height))
            {
                this.Height = this.AdornedElement.DesiredSize.Height;
            }
        }

        private void Grip_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken relative to the parent so later moves are measured in the same
            // space.
            mousePoint = e.GetPosition(this.Parent as IInputElement);
            ((MouseEventArgs)e).MouseDevice.Capture((IInputElement)sender);

            isResizing = true;
        }

        private void Grip_MouseMove(object sender, MouseEventArgs e)
        {   
            if (isResizing)
            {
                Point newPoint = e.GetPosition(this.Parent as IInputElement); 
                // mousePoint is advanced on each move, so deltas are incremental; a pointer going
                // from (10,10) to (13,8) with scale 2 moves the point by (6,-4).
                Vector delta = Point.Subtract(newPoint, mousePoint);
                delta = delta * UIEditor.SharedCurrentScale;
                mousePoint = newPoint;

                // The sender tells which grip is dragged, and only that point's pair of
                // coordinates changes.
                if (sender == pointRectStart)
                {
                    segment.StartX += delta.X;
                    segment.StartY += delta.Y;
                    return;
                }

                if (sender == pointLine1)
                {
                    segment.Point1X += delta.X;
                    segment.Point1Y += delta.Y;
                    return;
                }

                if (sender == pointLine2)
                {
                    segment.Point2X += delta.X;
                    segment.Point2Y += delta.Y;
                    return;
                }

                if (sender == pointRectEnd)
                {
                    segment.Point3X += delta.X;
                    segment.Point3Y += delta.Y;
                    return;
                }
            }
        }

        private void Grip_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
             ((MouseEventArgs)e).MouseDevice.Capture(null);
            // With the flag cleared, moves without a new press do nothing.
            isResizing = false; 
        }

        private void Grip_MouseLeave(object sender, MouseEventArgs e)
        {
            ((MouseEventArgs)e).MouseDevice.Capture(null);
            // Leaving the grip ends the drag just as a release does.
            isResizing = false; 
        }

        private void configGrip(ref Rectangle grip, Cursor cursor, int index)
        {
            // An existing grip is left as is, so repeated calls add no duplicate handlers or
            // children.
            if (grip != null)
            {
                return;
            }

            grip = new Rectangle();
            grip.Cursor = cursor;

            grip.MouseDown += new MouseButtonEventHandler(Grip_MouseLeftButtonDown);
            grip.MouseMove += new MouseEventHandler(Grip_MouseMove);
            grip.MouseUp += new MouseButtonEventHandler(Grip_MouseLeftButtonUp);
            grip.MouseLeave += new MouseEventHandler(Grip_MouseLeave);

            grip.Width = 10;
            grip.Height = 10;

            grip.Fill = new SolidColorBrush(Colors.Gray);
            grip.Opacity = 0.4;
            grip.Tag = -1;

            // Adding the grip here makes it count in VisualChildrenCount and GetVisualChild.
            visualChildren.Add(grip);

        }
    }
}
