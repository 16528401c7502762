/*
 * An adorner that draws four gray 10x10 drag handles over a Bezier segment's start point, two
 * control points and end point, and lets the user drag them. SelectElement stores the element and
 * adds this adorner to the adorner layer of the element's content, and ClearSelection removes it
 * again. The constructor creates the handles, all wired to the same mouse handlers, and
 * ArrangeOverride centres each handle on its point, read through _bSeg from the selected element's
 * content. A press captures the mouse on a handle, each move adds the scaled pointer offset to
 * that handle's point, and a release or leave ends the drag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
	public class BezierSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
	{
		public IElement SelectedElement 
		{
			get { return _selectedElement; }
		}

		public void ClearSelection()
		{
			// With no element selected there is nothing to remove; the layer is looked up from the
			// same content visual that SelectElement used.
			if (this._selectedElement != null)
			{
				UIElement parent = (UIElement)this._selectedElement.Content;
				AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(parent);

				if (adornerLayer != null)
				{
					adornerLayer.Remove(this);
				}
			}
		}

		public void SelectElement(IElement element)
		{
			// Stored before the adorner is added so that ArrangeOverride can read the segment
			// through _bSeg. If the content has no adorner layer, the element stays selected but
			// no handles appear.
			_selectedElement = element;

			UIElement parent = (UIElement)element.Content;
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(parent);

			if (adornerLayer != null)
			{
				adornerLayer.Add(this);
			}
		}

		/// <summary>
		/// The children are the four handle rectangles that initDragRect adds.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get { return _visuals.Count; }
		}

		/// <summary>
		/// Each handle is a 10x10 box shifted by 5 so it is centred on its point; for example, a
		/// start point of (100, 40) gives Rect(95, 35, 10, 10).
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// arrange p0
			_p0Rect.Arrange(new Rect(_bSeg.StartX - 5, _bSeg.StartY - 5, 10, 10));
            // arrange p3
			_p3Rect.Arrange(new Rect(_bSeg.Point3X - 5, _bSeg.Point3Y - 5, 10, 10));

			// arrange p1
			_p1Rect.Arrange(new Rect(_bSeg.Point1X - 5, _bSeg.Point1Y - 5, 10, 10));
            
			// arrange p2
			_p2Rect.Arrange(new Rect(_bSeg.Point2X - 5, _bSeg.Point2Y - 5, 10, 10));

            return finalSize;
        }

		protected override Visual GetVisualChild(int index)
		{
			return _visuals[index];
		}
	
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
		{
			base.OnRenderSizeChanged(sizeInfo);
		}

        /// <summary>
        /// Creates a handle only while the field is still null, and the ref parameter writes the
        /// new rectangle back into the caller's field; a second call for the same field does
        /// nothing.
        /// </summary>
        void initDragRect(ref Rectangle rect, Cursor cur)
        {
            if (rect != null)
            {
                return;
            }

            rect = new Rectangle();

            rect.Fill = new SolidColorBrush(Colors.Gray);
            rect.Opacity = 0.4;
            rect.Tag = -1;
            rect.Width = 10;
            rect.Height = 10;
            rect.Cursor = cur;

            rect.MouseDown += OnMouseDown;
            rect.MouseMove += OnMouseMove;
            rect.MouseUp += OnMouseUp;
            rect.MouseLeave += OnMouseLeave;

            _visuals.Add(rect);
        }

        // move the actual object
        void moveElements(object tag, Vector offset)
        {
            // The sender rectangle decides which of the four segment points gets the offset; any
            // other object moves nothing.
            if (tag == _p0Rect)
            {
                _bSeg.StartX += offset.X;
                _bSeg.StartY += offset.Y;
            }
            else if (tag == _p1Rect)
            {
                _bSeg.Point1X += offset.X;
                _bSeg.Point1Y += offset.Y;
            }
            else if (tag == _p2Rect)
            {
                _bSeg.Point2X += offset.X;
                _bSeg.Point2Y += offset.Y;
            }
            else if (tag == _p3Rect)
            {
                _bSeg.Point3X += offset.X;
                _bSeg.Point3Y += offset.Y;
            }
        }

        // event handlers
        private void OnSizeChanged(FrameworkElement fe)
        {
            if (double.IsNaN(this.Width))
            {
                this.Width = this.AdornedElement.DesiredSize.Width;
            }
            if (double.IsNaN(this.Height))
            {
                this.Height = this.AdornedElement.DesiredSize.Height;
            }
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs ex)
        {
            // The position is taken relative to the adorner's parent, so later moves can be
            // measured as deltas from it.
            _prev = ex.GetPosition((IInputElement)this.Parent);
            // Capturing the mouse on the handle keeps move events going to it while dragging.
            ex.MouseDevice.Capture((IInputElement)sender);
            _dragging = true;
            return;
        }

        private void OnMouseMove(object sender, MouseEventArgs ex)
        {
            if (_dragging )
            {
                Point curPos = ex.GetPosition((IInputElement)this.Parent);
                // The pointer delta is multiplied by the editor's shared scale before it is
                // applied; for example, a 4-pixel move at scale 0.5 shifts the point by 2.
                Vector d = (Point.Subtract(curPos, _prev)) * UIEditor.SharedCurrentScale;
                // Saving the current position means each move applies only the change since the
                // previous event.
                _prev = curPos;

                moveElements(sender, d);
            }
            return;
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs ex)
        {
            ex.MouseDevice.Capture(null);
            _dragging = false;
        }

        private void OnMouseLeave(object sender, MouseEventArgs ex)
        {
            // Leaving a handle ends the drag in the same way as releasing the button.
            ex.MouseDevice.Capture(null);
            _dragging = false;
        }

        public BezierSegmentSelector(UIElement adornedElement)
            : base(adornedElement)
		{
            // The collection is parented to this adorner so the rectangles become its visual
            // children.
            _visuals = new VisualCollection(this);

            /////////////////////////////////////////////////////
            // set up control points and their graphics
            /////////////////////////////////////////////////////

            // p0
            initDragRect(ref _p0Rect, Cursors.SizeAll);
            
			// p3
            initDragRect(ref _p3Rect, Cursors.SizeAll);

            // p1
            initDragRect(ref _p1Rect, Cursors.SizeAll);

            // p2
            initDragRect(ref _p2Rect, Cursors.SizeAll);
        }

		IElement _selectedElement;

		VisualCollection _visuals;

		Rectangle _p0Rect;
		Rectangle _p3Rect;

		Rectangle _p1Rect;
        Rectangle _p2Rect;

        /// <summary>
        /// True from a mouse press on a handle until the release or leave.
        /// </summary>
        bool _dragging = false;
		/// <summary>
		/// Last pointer position seen during a drag, relative to the adorner's parent.
		/// </summary>
		Point _prev;

        // bezier segment
        IBezierSegment _bSeg { get { return _selectedElement.Content as IBezierSegment; } }
    }
}
