/*
 * Draws an adorner over a selected line element, with small handles at its start and end points
 * and a larger thumb at its midpoint, and turns mouse drags on those handles into line commands.
 * SelectElement and ClearSelection add and remove the adorner in the adorner layer of the
 * element's content. The draw methods put each handle into a visual collection, which the child
 * overrides expose, and ArrangeOverride places the handles from the line segment's coordinates. A
 * drag starts on mouse down, which captures the mouse and records a reference point; each mouse
 * move sends an offset for the dragged handle, and mouse up or leave releases capture.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Xceed.Wpf.Toolkit;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.Internal;


namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class LineSegmentSelector : Adorner, IElementSelector
    {
        /// <summary>
        /// ClearSelection casts this element's Content to a UIElement to find the adorner layer the
        /// adorner is removed from.
        /// </summary>
        private IElement selectedElement;
        private ILineSegment lineSegment;
        /// <summary>
        /// Holds every handle the draw methods create; VisualChildrenCount and GetVisualChild read
        /// it directly, so WPF renders only handles added here.
        /// </summary>
        private VisualCollection visualChildren;

        public IElement SelectedElement
        {

            get
            {
                return this.selectedElement;
            }
        }

        public void ClearSelection()
        {
            // find the UIElement from the element
            UIElement uiElement = (UIElement)this.selectedElement.Content;
            // find the AdornerLayer for the UIElement
            AdornerLayer aLayer = AdornerLayer.GetAdornerLayer(uiElement);
            // GetAdornerLayer returns null when the element has no adorner layer above it, so
            // removal is skipped instead of failing.
            if (aLayer != null)
            {
                aLayer.Remove(this);
            }
        }

        public void SelectElement(IElement element)
        {
            UIElement uiElement = (UIElement)element.Content;
            AdornerLayer aLayer = AdornerLayer.GetAdornerLayer(uiElement);
            if (aLayer != null)
            {
                aLayer.Add(this);
            }
        }

        //Controls for starting and ending point handling//
        private Rectangle startPoint;
        private Rectangle endPoint;
        private Thumb segmentTransformThumb;

        private bool isDragging = false;
        private Point currentPosition;

        // Listing of our visual children
        protected override int VisualChildrenCount
        {
            get
            {
                return visualChildren.Count;
            }
        }

        // Arrange the visual children of our adorner
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Midpoint of the segment, where the move thumb sits; a line from (0,0) to (100,40)
            // gives (50,20), so the 16×16 thumb's corner lands at (42,12).
            double x = (lineSegment.StartX + lineSegment.EndX) / 2;
            double y = (lineSegment.StartY + lineSegment.EndY) / 2;

            // Subtracting 5 from a 10-wide box centres each handle on its end point.
            startPoint.Arrange(new Rect(lineSegment.LineStartX - 5, lineSegment.LineStartY - 5, 10, 10));
            endPoint.Arrange(new Rect(lineSegment.LineEndX - 5, lineSegment.LineEndY - 5, 10, 10));
            segmentTransformThumb.Arrange(new Rect(x - 8, y - 8, 16, 16));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            //Pass inhert operation to base function
            base.OnRenderSizeChanged(sizeInfo);
        }

        #region Stirng and end point Elements handling

        private void SegmentTransformThumb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken relative to the parent so that the mouse-down point and later
            // move points share one frame.
            currentPosition = e.GetPosition((IInputElement)this.Parent);
            //Hold the pointer of the mouse down during this operation
            ((MouseDevice)e.MouseDevice).Capture((IInputElement)sender);
            // Capturing the mouse to the handle keeps move events coming to it even when the
            // pointer moves past the small handle.
            isDragging = true;
        }

        // Handler for drag operation of line dragging
        private void SegmentTransformThumb_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging == false)
            {
                return;
            }

            Point position = e.GetPosition((IInputElement)this.Parent);

            // Multiplying by the shared scale and dividing again below gives back the raw pointer
            // delta whenever the scale is nonzero; a move of (4,2) at scale 2 gives (8,4), then
            // (4,2).
            Vector offset = Point.Subtract(position, this.currentPosition) * UIEditor.SharedCurrentScale;

            // Resetting the reference point on each move makes every offset incremental, so the
            // commands get only the change since the last event, not the total since mouse down.
            this.currentPosition = position;

            Vector scaleOffset = new Vector(offset.X / UIEditor.SharedCurrentScale, offset.Y / UIEditor.SharedCurrentScale);

            // The handle that raised the event picks the command: a start or end handle moves only
            // its own end point, and the centre thumb moves the whole line.
            if (sender == startPoint)
            {
                double startXOffset = scaleOffset.X;
                double startYOffset = scaleOffset.Y;
                double endXOffset = 0;
                double endYOffset = 0;
                LineCommands.DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, startXOffset, startYOffset, endXOffset, endYOffset);
            }
            else if (sender == endPoint)
            {
                double startXOffset = 0;
                double startYOffset = 0;
                double endXOffset = scaleOffset.X;
                double endYOffset = scaleOffset.Y;
                LineCommands.DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, startXOffset, startYOffset, endXOffset, endYOffset);
            }
            else if (sender == segmentTransformThumb)
            {
                LineCommands.DevLineCommands.MoveLine(UIHelper.Selection.Multiple, scaleOffset.X, scaleOffset.Y);
            }
        }

        //Handler of mouse button up event
        private void SegmentTransformThumb_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((MouseDevice)e.MouseDevice).Capture(null);
            // With the flag cleared, later moves return early until the next mouse down.
            isDragging = false;
        }

        private void SegmentTransformThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            ((MouseDevice)e.MouseDevice).Capture(null);
            // Leaving the handle ends the drag the same way as releasing the button.
            isDragging = false;
        }

        #endregion

        /// <summary>
        /// Creates a gray, 40% opaque 10×10 handle only while the referenced field is null, so
        /// repeated calls reuse it; the ref parameter writes the new rectangle back to the caller's
        /// field.
        /// </summary>
        private void DrawClickablePoint(ref Rectangle point, Cursor cursor, int mode)
        {
            if (point == null)
            {
                point = new Rectangle();
                point.Fill = new SolidColorBrush(Colors.Gray);
                point.Tag = -1;
                point.Cursor = cursor;
                point.Height = 10;
                point.Width = 10;
                point.Opacity = 0.4;

                // These four handlers make this rectangle drive the drag logic above.
                point.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.SegmentTransformThumb_MouseDown);
                point.MouseMove += new System.Windows.Input.MouseEventHandler(this.SegmentTransformThumb_MouseMove);
                point.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.SegmentTransformThumb_MouseUp);
                point.MouseLeave += new System.Windows.Input.MouseEventHandler(this.SegmentTransformThumb_MouseLeave);
                // Adding the handle to the visual collection is what makes it rendered and
                // hit-testable as a child of this adorner.
                visualChildren.Add(point);
            }
        }

        /// <summary>
        /// Like DrawClickablePoint, this creates the thumb only once through the ref parameter, but
        /// takes its width and height from mode.
        /// </summary>
        private void DrawClickableThumb(ref Thumb point, Cursor cursor, int mode)
        {
            if (point == null)
            {
                point = new Thumb();
                point.Tag = -1;
                point.Cursor = cursor;
                point.Height = mode;
                point.Width = mode;

                point.Opacity = 0.4;

                point.Background = new SolidColorBrush(Colors.Gray);

                point.Cursor = cursor;
                visualChildren.Add(point);
            }
        }
    }
}
