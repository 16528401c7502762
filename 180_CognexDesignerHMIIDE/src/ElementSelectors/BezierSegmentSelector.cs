/*
 * Adorns a Bezier segment with four draggable handles, one for the start and one for each of its
 * three control points. SelectElement and ClearSelection add the adorner to the element's adorner
 * layer and remove it. ArrangeOverride centers each handle on its point. The mouse handlers
 * capture the pointer on press and move the matching point by each scaled drag step.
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
	public partial class BezierSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
	{
		public IElement SelectedElement => _selectedElement;

		protected override int VisualChildrenCount => _children.Count;

		/// <summary>
		/// The layer is found through the currently selected element's content; if there is none,
		/// the adorner stays.
		/// </summary>
		public void ClearSelection()
		{
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(SelectedElement.Content);
			if (adornerLayer == null)
			{
				return;
			}
			adornerLayer.Remove(this);
		}

		public void SelectElement(IElement element)
		{
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(element.Content);
			if (adornerLayer != null)
			{
				adornerLayer.Add(this);
			}
		}

		/// <summary>
		/// Each handle is a 10x10 box shifted by 5, so it is centered on its point: a point at (40,
		/// 20) gives a box from (35, 15).
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			_startThumb.Arrange(new Rect(_segment.StartX - 5.0, _segment.StartY - 5.0, 10.0, 10.0));
			_point1Thumb.Arrange(new Rect(_segment.Point1X - 5.0, _segment.Point1Y - 5.0, 10.0, 10.0));
			_point2Thumb.Arrange(new Rect(_segment.Point2X - 5.0, _segment.Point2Y - 5.0, 10.0, 10.0));
			_point3Thumb.Arrange(new Rect(_segment.Point3X - 5.0, _segment.Point3Y - 5.0, 10.0, 10.0));
			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			return _children[index];
		}

		/// <summary>
		/// A rectangle already passed in is left unchanged. A new one is added to the visual
		/// children, so VisualChildrenCount and GetVisualChild expose it.
		/// </summary>
		private void CreateRectangle(ref Rectangle rectangle, Cursor cursor, int tag)
		{
			if (rectangle != null)
			{
				return;
			}
			rectangle = new Rectangle
			{
				Fill = new SolidColorBrush(Colors.Gray),
				Tag = -1,
				Cursor = cursor,
				Height = 10.0,
				Width = 10.0,
				Opacity = 0.4
			};
			rectangle.Cursor = cursor;
			rectangle.MouseDown += RectangleMouseDown;
			rectangle.MouseMove += RectangleMouseMove;
			rectangle.MouseUp += RectangleMouseUp;
			rectangle.MouseLeave += RectangleMouseLeave;
			_children.Add(rectangle);
		}

		/// <summary>
		/// Only a width or height that is still unset (NaN) is filled in from the adorned element's
		/// desired size.
		/// </summary>
		private void ConfigureElementSize(FrameworkElement element)
		{
			Size size;
			if (double.IsNaN(Width))
			{
				size = AdornedElement.DesiredSize;
				Width = size.Width;
			}
			if (double.IsNaN(Height))
			{
				size = AdornedElement.DesiredSize;
				Height = size.Height;
			}
		}

		private void RectangleMouseDown(object sender, MouseButtonEventArgs e)
		{
			mousePoint = e.GetPosition((IInputElement)Parent);
			e.MouseDevice.Capture((IInputElement)sender);
			RectangleIsCaptured = true;
		}

		private void RectangleMouseLeave(object sender, MouseEventArgs e)
		{
			// Leaving the handle releases capture and ends the drag, just as releasing the button
			// does.
			e.MouseDevice.Capture(null);
			RectangleIsCaptured = false;
		}

		private void RectangleMouseMove(object sender, MouseEventArgs e)
		{
			if (!RectangleIsCaptured)
			{
				return;
			}
			Point position = e.GetPosition((IInputElement)Parent);
			// The movement since the last event is multiplied by the editor's shared scale: a
			// 4-pixel move at scale 0.5 shifts the point by 2.
			Vector delta = Point.Subtract(position, mousePoint) * UIEditor.SharedCurrentScale;
			mousePoint = position;
			if (sender == _startThumb)
			{
				_segment.StartX += delta.X;
				_segment.StartY += delta.Y;
			}
			else if (sender == _point2Thumb)
			{
				_segment.Point2X += delta.X;
				_segment.Point2Y += delta.Y;
			}
			else if (sender == _point1Thumb)
			{
				_segment.Point1X += delta.X;
				_segment.Point1Y += delta.Y;
			}
			else if (sender == _point3Thumb)
			{
				_segment.Point3X += delta.X;
				_segment.Point3Y += delta.Y;
			}
		}

		private void RectangleMouseUp(object sender, MouseButtonEventArgs e)
		{
			e.MouseDevice.Capture(null);
			RectangleIsCaptured = false;
		}
	}
}
