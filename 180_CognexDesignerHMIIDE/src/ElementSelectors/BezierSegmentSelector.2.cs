/*
 * Lets the user edit a Bezier segment by dragging four small translucent gray handles, one on the
 * start point and one on each of the three later points. SelectElement puts this adorner into the
 * adorner layer of the element's content, and ClearSelection takes it out of the layer of the
 * element held in _selectedElement. AddSegment creates each handle once, adds it to _adornerCanvas
 * and wires its mouse handlers. ArrangeOverride places each handle on the segment's current
 * coordinates. A drag moves the matching point by the scaled mouse delta.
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
    public partial class BezierSegmentSelector : Adorner, IElementSelector
    {
        public IElement SelectedElement => this._selectedElement;

        public void ClearSelection()
        {
            // Nothing is removed when the content has no adorner layer.
            UIElement uielement = (UIElement)this._selectedElement.Content;
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(uielement);
            if (adornerLayer != null)
            {
                adornerLayer.Remove(this);
            }
        }

        public void SelectElement(IElement element)
        {
            UIElement uielement = (UIElement)element.Content;
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(uielement);
            if (adornerLayer != null)
            {
                adornerLayer.Add(this);
            }
        }

        /// <summary>
        /// This count and GetVisualChild expose the handles in _adornerCanvas to WPF as this
        /// adorner's visual children, so valid indices run from zero to one less than the count.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return this._adornerCanvas.Count;
            }
        }

        /// <summary>
        /// Each 10 by 10 handle is centred on its point by subtracting half its size. A start point
        /// at (100, 40) gives a rectangle from (95, 35) to (105, 45).
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            this._startRect.Arrange(new Rect(this._segment.StartX - 5.0, this._segment.StartY - 5.0, 10.0, 10.0));
            this._p1Rect.Arrange(new Rect(this._segment.Point1X - 5.0, this._segment.Point1Y - 5.0, 10.0, 10.0));
            this._p2Rect.Arrange(new Rect(this._segment.Point2X - 5.0, this._segment.Point2Y - 5.0, 10.0, 10.0));
            this._p3Rect.Arrange(new Rect(this._segment.Point3X - 5.0, this._segment.Point3Y - 5.0, 10.0, 10.0));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return (Visual)this._adornerCanvas[index];
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
        }

        private void FitToAdornedElement(FrameworkElement element)
        {
            // Only a Width or Height that is still NaN, meaning unset, is copied from the adorned
            // element's desired size, so an explicit size is kept.
            if (double.IsNaN(this.Width))
            {
                this.Width = this.AdornedElement.DesiredSize.Width;
            }
            if (double.IsNaN(this.Height))
            {
                this.Height = this.AdornedElement.DesiredSize.Height;
            }
        }

        private void Segments_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The position is taken relative to Parent, the same frame MouseMove uses, so each
            // later delta is measured against it.
            this._lastPoint = e.GetPosition((IInputElement)this.Parent);
            e.MouseDevice.Capture((IInputElement)sender);
            this._isMouseCaptured = true;
        }

        private void Segments_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this._isMouseCaptured)
            {
                return;
            }
            Point position = e.GetPosition((IInputElement)this.Parent);
            // The pixel delta is multiplied by the editor's shared scale before it is applied. A 4
            // by 2 pixel move at scale 2 shifts the point by (8, 4). Resetting _lastPoint makes
            // each move add only the step since the previous event.
            Vector vector = (position - this._lastPoint) * UIEditor.SharedCurrentScale;
            this._lastPoint = position;
            // The handle that raised the event decides which point moves, and at most one point
            // changes per event.
            if (sender == this._p1Rect)
            {
                this._segment.Point1X += vector.X;
                this._segment.Point1Y += vector.Y;
                return;
            }
            if (sender == this._p2Rect)
            {
                this._segment.Point2X += vector.X;
                this._segment.Point2Y += vector.Y;
                return;
            }
            if (sender == this._p3Rect)
            {
                this._segment.Point3X += vector.X;
                this._segment.Point3Y += vector.Y;
                return;
            }
            if (sender == this._startRect)
            {
                this._segment.StartX += vector.X;
                this._segment.StartY += vector.Y;
            }
        }

        private void Segments_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.MouseDevice.Capture(null);
            this._isMouseCaptured = false;
        }

        private void Segments_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving a handle ends the drag the same way a button release does.
            e.MouseDevice.Capture(null);
            this._isMouseCaptured = false;
        }

        /// <summary>
        /// The handle is passed by ref so the caller's field receives the new rectangle. If it
        /// already exists, nothing happens, so no handle is created or added twice.
        /// </summary>
        private void AddSegment(ref Rectangle rct, Cursor cursor, int i)
        {
            if (rct != null)
            {
                return;
            }
            rct = new Rectangle();
            rct.Fill = new SolidColorBrush(Colors.Gray);
            rct.Tag = -1;
            rct.Cursor = cursor;
            rct.Height = 10.0;
            rct.Width = 10.0;
            rct.Opacity = 0.4;
            rct.MouseDown += new MouseButtonEventHandler(this.Segments_MouseDown);
            rct.MouseMove += new MouseEventHandler(this.Segments_MouseMove);
            rct.MouseUp += new MouseButtonEventHandler(this.Segments_MouseUp);
            rct.MouseLeave += new MouseEventHandler(this.Segments_MouseLeave);
            this._adornerCanvas.Add(rct);
        }

        private IElement _selectedElement;
        private IBezierSegment _segment;
        private Rectangle _startRect;
        private Rectangle _p1Rect;
        private Rectangle _p2Rect;
        private Rectangle _p3Rect;
        private VisualCollection _adornerCanvas;
        /// <summary>
        /// Set on mouse down and cleared on release or leave. While false, mouse moves are ignored.
        /// </summary>
        private bool _isMouseCaptured;
        /// <summary>
        /// The last mouse position in Parent coordinates, used to compute each drag step.
        /// </summary>
        private Point _lastPoint;
    }
}
