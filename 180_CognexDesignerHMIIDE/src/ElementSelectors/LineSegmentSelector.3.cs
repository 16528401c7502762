/*
 * Shows handles over a selected line segment and turns mouse drags on them into line edits.
 * Selecting or clearing adds this adorner to, or removes it from, the adorner layer of the
 * element's content. Layout puts one handle on each end of the line and a larger one at its
 * midpoint. Pressing a handle captures the mouse. Each later move sends the pointer change since
 * the previous move to the line commands for the current multiple selection, and releasing or
 * leaving the handle ends the drag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.IDE.Commands.LineCommands;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public partial class LineSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
    {
        public IElement SelectedElement { get { return selectedElement; } }

        public void ClearSelection()
        {
            // The layer is looked up from the currently selected element's content; when no layer
            // is found, nothing is removed.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(SelectedElement.Content);
            if (layer != null)
                layer.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            // When the content has no adorner layer, the adorner is not added and no handles
            // appear.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(element.Content);
            if (layer != null)
                layer.Add(this);
        }

        /// <summary>
        /// The visual child count and GetVisualChild both read the visuals list that CreateAnchor
        /// fills.
        /// </summary>
        protected override int VisualChildrenCount { get { return visuals.Count; } }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The midpoint is the average of the StartX/EndX and StartY/EndY values; for example,
            // a start at 0 and an end at 100 give 50, so the 16-wide middle handle spans 42 to 58.
            double centerX = (((ILineSegment)lineSegment).StartX + ((ILineSegment)lineSegment).EndX) / 2.0;
            double centerY = (((ILineSegment)lineSegment).StartY + ((ILineSegment)lineSegment).EndY) / 2.0;

            // Each end handle is 10 by 10 and is shifted by half its size so that it is centered
            // on the line's end coordinate.
            startAnchor.Arrange(new Rect(((ILineSegment)lineSegment).LineStartX - 5.0, ((ILineSegment)lineSegment).LineStartY - 5.0, 10.0, 10.0));
            endAnchor.Arrange(new Rect(((ILineSegment)lineSegment).LineEndX - 5.0, ((ILineSegment)lineSegment).LineEndY - 5.0, 10.0, 10.0));
            midAnchor.Arrange(new Rect(centerX - 8.0, centerY - 8.0, 16.0, 16.0));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return (Visual)visuals[index];
        }

        private void CreateAnchor(ref Rectangle rectangle, Cursor cursor, int anchorSize)
        {
            // Returning early when the handle already exists keeps repeated calls from adding
            // duplicate visuals and event handlers.
            if (rectangle != null)
                return;

            rectangle = new Rectangle()
            {
                Fill = new SolidColorBrush(Colors.Gray),
                Tag = -1,
                Cursor = cursor,
                Height = 10.0,
                Width = 10.0,
                Opacity = 0.4
            };

            visuals.Add(rectangle);
            // This overload attaches the drag handlers to the rectangle; the Thumb overload
            // attaches none.
            rectangle.MouseDown += new MouseButtonEventHandler(OnAnchorDown);
            rectangle.MouseMove += new MouseEventHandler(OnAnchorMove);
            rectangle.MouseUp += new MouseButtonEventHandler(OnAnchorUp);
            rectangle.MouseLeave += new MouseEventHandler(OnAnchorLeave);
        }

        private void CreateAnchor(ref Thumb anchor, Cursor cursor, int anchorSize)
        {
            if (anchor != null)
                return;

            anchor = new Thumb()
            {
                Tag = -1,
                Cursor = cursor,
                Height = anchorSize,
                Width = anchorSize,
                Opacity = 0.4,
                Background = new SolidColorBrush(Colors.Gray)
            };
            anchor.Cursor = cursor;

            visuals.Add(anchor);
        }

        private void OnAnchorDown(object sender, MouseButtonEventArgs e)
        {
            // The press position is taken in the parent's coordinates and becomes the base for the
            // first move delta.
            startPoint = e.GetPosition((IInputElement)this.Parent);

            // Capturing the mouse keeps move events going to the handle while the drag is in
            // progress.
            e.MouseDevice.Capture(sender as IInputElement);
            capturedElement = true;
        }

        private void OnAnchorLeave(object sender, MouseEventArgs e)
        {
            // Leaving the handle releases capture and ends the drag, the same way a button release
            // does.
            e.MouseDevice.Capture(null);
            capturedElement = false;
        }

        private void OnAnchorMove(object sender, MouseEventArgs e)
        {
            if (!capturedElement)
                return;

            Point endPoint = e.GetPosition((IInputElement)this.Parent);

            // Multiplying by the shared scale and then dividing by it leaves the raw delta; for
            // example, (4, -2) at scale 2 becomes (8, -4) and then (4, -2) again.
            Vector vector = Point.Subtract(endPoint, startPoint) * UIEditor.SharedCurrentScale;
            // Moving the base point forward means each move sends only the change since the
            // previous event.
            startPoint = endPoint;
            vector.X /= UIEditor.SharedCurrentScale;
            vector.Y /= UIEditor.SharedCurrentScale;

            // The start handle moves only the first end point, the end handle only the second, and
            // the middle handle moves the whole line.
            if (sender == startAnchor)
                DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, vector.X, vector.Y, 0.0, 0.0);
            else if (sender == endAnchor)
                DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, 0.0, 0.0, vector.X, vector.Y);
            else if (sender == midAnchor)
                DevLineCommands.MoveLine(UIHelper.Selection.Multiple, vector.X, vector.Y);
        }

        private void OnAnchorUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            capturedElement = false;
        }
    }
}
