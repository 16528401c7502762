/*
 * Shows drag handles over a selected line element as an adorner and turns handle drags into
 * line-move commands. SelectElement and ClearSelection attach and detach the adorner on the
 * element's adorner layer. The handles created into _visuals are the adorner's visual children and
 * are placed in ArrangeOverride. Mouse-down starts a drag, each move sends an incremental offset,
 * and mouse-up or leave ends it.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.Commands.LineCommands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
	public partial class LineSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
	{
		public IElement SelectedElement
		{
			get
			{
				return this._selectedElement;
			}
		}

		/// <summary>
		/// Removes the adorner from the layer of _selectedElement's content; if no adorner layer is
		/// found, nothing is removed.
		/// </summary>
		public void ClearSelection()
		{
			UIElement uIElement = this._selectedElement.Content;
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(uIElement);
			if (adornerLayer != null)
			{
				adornerLayer.Remove(this);
			}
		}

		public void SelectElement(IElement element)
		{
			UIElement uIElement = element.Content;
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(uIElement);
			if (adornerLayer != null)
			{
				adornerLayer.Add(this);
			}
		}

		/// <summary>
		/// WPF uses this count together with GetVisualChild to enumerate the handles held in
		/// _visuals.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get
			{
				return this._visuals.Count;
			}
		}

		/// <summary>
		/// Start and end handles are 10x10 boxes centred on the line's endpoints; the move handle
		/// is 16x16 and centred on the midpoint, e.g. start (0,0) and end (100,40) give the rect
		/// (42,12,16,16).
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			double num = (this._lineSegment.StartX + this._lineSegment.EndX) / 2.0;
			double num2 = (this._lineSegment.StartY + this._lineSegment.EndY) / 2.0;
			this._startHandle.Arrange(new Rect(this._lineSegment.LineStartX - 5.0, this._lineSegment.LineStartY - 5.0, 10.0, 10.0));
			this._endHandle.Arrange(new Rect(this._lineSegment.LineEndX - 5.0, this._lineSegment.LineEndY - 5.0, 10.0, 10.0));
			this._moveHandle.Arrange(new Rect(num - 8.0, num2 - 8.0, 16.0, 16.0));
			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			return this._visuals[index];
		}

		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
		{
			base.OnRenderSizeChanged(sizeInfo);
		}

		private void OnHandleMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Capturing the mouse on the pressed handle keeps move events coming to it even when
			// the pointer runs past the small box.
			this._lastMousePosition = e.GetPosition((IInputElement)this.Parent);
			e.MouseDevice.Capture((IInputElement)sender);
			this._isDragging = true;
		}

		private void OnHandleMouseMove(object sender, MouseEventArgs e)
		{
			if (!this._isDragging)
			{
				return;
			}
			Point position = e.GetPosition((IInputElement)this.Parent);
			// Multiplying and then dividing by the shared scale leaves the delta as measured in
			// parent coordinates.
			Vector vector = Point.Subtract(position, this._lastMousePosition) * UIEditor.SharedCurrentScale;
			// Storing the new position makes each move send only the step since the last event,
			// not the total drag.
			this._lastMousePosition = position;
			vector = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
			// The start handle offsets only the start point, the end handle only the end point,
			// and the move handle both; each command applies to the whole multiple selection.
			if (sender == this._startHandle)
			{
				DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, vector.X, vector.Y, 0.0, 0.0);
			}
			else if (sender == this._endHandle)
			{
				DevLineCommands.MoveEndPoints(UIHelper.Selection.Multiple, 0.0, 0.0, vector.X, vector.Y);
			}
			else if (sender == this._moveHandle)
			{
				DevLineCommands.MoveLine(UIHelper.Selection.Multiple, vector.X, vector.Y);
			}
		}

		private void OnHandleMouseUp(object sender, MouseButtonEventArgs e)
		{
			e.MouseDevice.Capture(null);
			this._isDragging = false;
		}

		private void OnHandleMouseLeave(object sender, MouseEventArgs e)
		{
			e.MouseDevice.Capture(null);
			this._isDragging = false;
		}

		/// <summary>
		/// The ref handle is built only once, so repeated calls do not add duplicate visuals to
		/// _visuals.
		/// </summary>
		private void CreateHandle(ref Rectangle rectangle, System.Windows.Input.Cursor cur, int opacity)
		{
			if (rectangle != null)
			{
				return;
			}
			rectangle = new Rectangle();
			rectangle.Fill = new SolidColorBrush(Colors.Gray);
			rectangle.Tag = -1;
			rectangle.Cursor = cur;
			rectangle.Height = 10.0;
			rectangle.Width = 10.0;
			rectangle.Opacity = 0.4;
			rectangle.MouseDown += this.OnHandleMouseDown;
			rectangle.MouseMove += this.OnHandleMouseMove;
			rectangle.MouseUp += this.OnHandleMouseUp;
			rectangle.MouseLeave += this.OnHandleMouseLeave;
			this._visuals.Add(rectangle);
		}

		private void CreateThumb(ref Thumb thumb, System.Windows.Input.Cursor cur, int widthAndHeight)
		{
			if (thumb != null)
			{
				return;
			}
			thumb = new Thumb();
			thumb.Tag = -1;
			thumb.Cursor = cur;
			thumb.Height = (double)widthAndHeight;
			thumb.Width = (double)widthAndHeight;
			thumb.Opacity = 0.4;
			thumb.Background = new SolidColorBrush(Colors.Gray);
			thumb.Cursor = cur;
			this._visuals.Add(thumb);
		}
	}
}
