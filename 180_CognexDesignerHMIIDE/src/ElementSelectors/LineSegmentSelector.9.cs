/*
 * Puts three handles on a line segment and turns drags on them into line edit commands: the two
 * end handles move one endpoint each, and the larger middle handle moves the whole line. Selecting
 * and clearing add this adorner to, or remove it from, the adorner layer of the element's content.
 * The Rectangle handles get press, move, release and leave handlers that track a drag. Each move
 * sends the change since the previous event to DevLineCommands for UIHelper.Selection.Multiple.
 */
using Cognex.Designer.HMI.IDE.Commands.LineCommands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
    /// <summary>
    /// Element selector capable of resizing and moving element in 2 directions.
    /// </summary>
    public partial class LineSegmentSelector : Adorner, IElementSelector
    {
        /// <summary>
        /// _rect1 sits on the line start, _rect3 on the line end, and _rect2, the larger one, on
        /// the midpoint.
        /// </summary>
        private Rectangle _rect1 = null;
        private Rectangle _rect2 = null;
        private Rectangle _rect3 = null;
        private IElement _selectedElement;
        /// <summary>
        /// Supplies the coordinates read on every arrange, so it must be set before layout runs.
        /// </summary>
        private ILineSegment _lineSegment;
        private VisualCollection _children;
        private bool _dragging;
        private Point _start;

        protected override int VisualChildrenCount => _children.Count;

        public IElement SelectedElement => _selectedElement;

        public void ClearSelection()
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)SelectedElement.Content);
            if (layer != null)
                layer.Remove(this);
        }

        public void SelectElement(IElement element)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer((Visual)element.Content);
            if (layer != null)
                layer.Add(this);
        }

        /// <summary>
        /// End handles are 10-pixel boxes shifted by -5 and the middle one is a 16-pixel box
        /// shifted by -8. The midpoint comes from StartX/EndX and StartY/EndY, while the end
        /// handles use LineStartX/LineEndX: for a start of (0, 0) and an end of (40, 20), the
        /// middle box is placed at (12, 2).
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            ILineSegment lineSegmentAdorned = this._lineSegment;
            double x = (lineSegmentAdorned.StartX + lineSegmentAdorned.EndX) / 2.0;
            double y = (lineSegmentAdorned.StartY + lineSegmentAdorned.EndY) / 2.0;

            this._rect1.Arrange(new Rect(lineSegmentAdorned.LineStartX - 5.0, lineSegmentAdorned.LineStartY - 5.0, 10.0, 10.0));

            this._rect3.Arrange(new Rect(lineSegmentAdorned.LineEndX - 5.0, lineSegmentAdorned.LineEndY - 5.0, 10.0, 10.0));

            this._rect2.Arrange(new Rect(x - 8.0, y - 8.0, 16.0, 16.0));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index) => this._children[index];

        /// <summary>
        /// Creates a Rectangle handle only while the ref field is null, so repeated calls keep one
        /// child and one set of handlers.
        /// </summary>
        private void SetRectangle(ref Rectangle rect, Cursor cursor, int j)
        {
            if (rect == null)
            {
                rect = new Rectangle
                {
                    Fill = new SolidColorBrush(Colors.Gray),
                    Tag = -1,
                    Cursor = cursor,
                    Height = 10,
                    Width = 10,
                    Opacity = 0.4
                };
                rect.Cursor = cursor;
                rect.MouseDown += new MouseButtonEventHandler(Window_MouseDown);
                rect.MouseMove += new MouseEventHandler(Window_MouseMove);
                rect.MouseUp += new MouseButtonEventHandler(Window_MouseUp);
                rect.MouseLeave += new MouseEventHandler(Window_MouseLeave);
                _children.Add(rect);
            }
        }

        private void SetRectangle(ref Thumb rect, Cursor cursor, int j)
        {
            if (rect == null) {
                rect = new Thumb
                {
                    Tag = -1,
                    Cursor = cursor,
                    Height = j,
                    Width = j,
                    Opacity = 0.4,
                    Background = new SolidColorBrush(Colors.Gray)
                };
                // Unlike the Rectangle overload, no mouse handlers are attached here, and j sets
                // the size.
                rect.Cursor = cursor;
                _children.Add(rect);
            }
            return;
        }
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Records the start point in parent coordinates and captures the mouse to the handle,
            // so moves keep arriving while dragging.
            _start = e.GetPosition((IInputElement)this.Parent);
            e.MouseDevice.Capture(sender as Rectangle);
            _dragging = true;
            return;
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            e.MouseDevice.Capture(null);
            _dragging = false;
            return;
        }
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            if (this._dragging)
            {
                Point position = e.GetPosition((IInputElement)this.Parent);
                // Multiplying by the scale here and dividing by it on the next line gives back the
                // raw change: a move from (5, 5) to (9, 6) sends (4, 1).
                Vector vector = (position - this._start) * UIEditor.SharedCurrentScale;
                this._start = position;
                Vector vector1 = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
                // A sender that matches none of the three fields is ignored.
                if (sender == this._rect1)
                {
                    DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, vector1.X, vector1.Y, 0, 0);
                }
                else if (sender == this._rect3)
                {
                    DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, 0, 0, vector1.X, vector1.Y);
                }
                else if (sender == this._rect2)
                {
                    DevLineCommands.MoveLine(UIHelper.Selection.Multiple, vector1.X, vector1.Y);
                }
            }
        }

        /// <summary>
        /// Releasing capture and clearing the flag stop further edits until the next press.
        /// </summary>
        private void Window_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            this._dragging = false;
        }
    }
}
