/*
 * Shows three draggable gray handles over a selected line shape: one at each end point and a
 * larger one at the midpoint. The constructor reads the line element from the shape's Tag and
 * builds the handles, and ArrangeOverride places them from the line's current coordinates on each
 * layout pass. A drag begins on MouseDown, which records the pointer and captures the mouse. Each
 * MouseMove sends the pointer's movement as a line command, and MouseUp or MouseLeave ends the
 * drag. SelectElement and ClearSelection add this adorner to an adorner layer and remove it again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.Commands.LineCommands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    public class LineSegmentSelector : Adorner, IElementSelector
    {
        private readonly ILineSegment line;

        // These handlers move the end points of the line.
        private readonly Rectangle endRec;
        private readonly Rectangle startRec;

        // This handler moves the whole line.
        private readonly Rectangle moveLineRec;

        // To store and manage the adorner's visual children.
        private readonly VisualCollection visualCollection;

        private Point previous;

        private bool isDragging;

        private readonly IElement originalElement;

        public LineSegmentSelector(UIElement adornedElement)
            : base(adornedElement)
        {
            // The adorned element must be a Shape whose Tag holds the IElement, otherwise these
            // casts throw.
            originalElement = (IElement)((Shape)adornedElement).Tag;
            line = (ILineSegment)SelectedElement;

            // The collection must exist before the handles are created, because
            // CreateSelectionThumb adds each handle to it.
            visualCollection = new VisualCollection(this);

            startRec = CreateSelectionThumb(Cursors.SizeNWSE, 10);
            endRec = CreateSelectionThumb(Cursors.SizeNESW, 10);
            moveLineRec = CreateSelectionThumb(Cursors.SizeAll, 16);
        }

        public IElement SelectedElement => originalElement;

        protected override int VisualChildrenCount => visualCollection.Count;

        public void ClearSelection()
        {
            // If the element's content has no adorner layer, this returns without doing anything.
            var adornerLayer = AdornerLayer.GetAdornerLayer(SelectedElement.Content);

            if (adornerLayer == null)
            {
                return;
            }

            adornerLayer.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            // The layer comes from the content of the element passed in, not from the adorned
            // element.
            var adornerLayer = AdornerLayer.GetAdornerLayer(element.Content);
            if (adornerLayer == null)
            {
                return;
            }

            adornerLayer.Add(this);
        }

        /// <summary>
        /// Each rectangle is offset by half its size so that it is centred on its point. For
        /// example, a line from (0,0) to (100,50) puts the 16-pixel move handle at (42,17).
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var x = (line.StartX + line.EndX) / 2;
            var y = (line.StartY + line.EndY) / 2;

            moveLineRec.Arrange(new Rect(x - 8.0, y - 8.0, 16, 16));

            startRec.Arrange(new Rect(line.LineStartX - 5.0, line.LineStartY - 5.0, 10, 10));
            endRec.Arrange(new Rect(line.LineEndX - 5.0, line.LineEndY - 5.0, 10, 10));

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualCollection[index];
        }

        private void Rectangle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging)
            {
                return;
            }

            var position = e.GetPosition((IInputElement)Parent);
            // Multiplying by the scale and then dividing by the same scale leaves resizeVector
            // equal to the pointer movement since the last event. Moving from (10,10) to (13,14)
            // gives (3,4).
            var tmp = (position - previous) * UIEditor.SharedCurrentScale;
            previous = position;
            var resizeVector = new Vector(tmp.X / UIEditor.SharedCurrentScale, tmp.Y / UIEditor.SharedCurrentScale);

            if (sender == startRec)
            {
                // The command is applied to the whole current selection, not only this line.
                DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, resizeVector.X, resizeVector.Y, 0, 0);
            }
            else if (sender == endRec)
            {
                DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, 0, 0, resizeVector.X, resizeVector.Y);
            }
            else if (sender == moveLineRec)
            {
                DevLineCommands.MoveLine(UIHelper.Selection.Multiple, resizeVector.X, resizeVector.Y);
            }
        }

        private void MoveRes_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            isDragging = false;
        }

        /// <summary>
        /// The height value is used for both dimensions, so each handle is square. Adding the
        /// handle to visualCollection exposes it through VisualChildrenCount and GetVisualChild.
        /// </summary>
        private Rectangle CreateSelectionThumb(Cursor cursor, int height)
        {
            var rec = new Rectangle
            {
                Fill = new SolidColorBrush(Colors.Gray), Tag = -1, Cursor = cursor, Height = height, Width = height, Opacity = 0.4
            };
            rec.Cursor = cursor;
            rec.MouseDown += Rectangle_MouseDown;
            rec.MouseMove += Rectangle_MouseMove;
            rec.MouseUp += MoveRes_MouseUp;
            rec.MouseLeave += MoveRes_MouseLeave;
            visualCollection.Add(rec);

            return rec;
        }

        private void Rectangle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            previous = e.GetPosition((IInputElement)Parent);

            // Capturing the mouse keeps MouseMove events coming to the handle while the pointer
            // moves quickly.
            e.MouseDevice.Capture(sender as IInputElement);

            isDragging = true;
        }

        /// <summary>
        /// Leaving the handle also ends the drag and releases capture.
        /// </summary>
        private void MoveRes_MouseLeave(object sender, MouseEventArgs e)
        {
            e.MouseDevice.Capture(null);
            isDragging = false;
        }
    }
}
