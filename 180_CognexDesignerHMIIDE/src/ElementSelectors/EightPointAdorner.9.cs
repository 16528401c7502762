/*
 * Draws eight grey 10×10 square handles on the corners and edge midpoints of an adorned element,
 * and turns a drag on any handle into a resize of the current multiple selection. Pressing a
 * handle captures the mouse and records the pointer position. Each later move computes the delta
 * since the previous event, picks a Resize method by which handle sent it, and passes signed
 * offsets to DevCommands.Resize. Releasing the button or leaving the handle ends the drag.
 * SelectElement and ClearSelection add and remove the adorner from the adorner layer.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
	public class EightPointAdorner : Adorner, IElementSelector
	{
		private readonly Rectangle topPoint;

		private readonly Rectangle topLeftPoint;

		private readonly Rectangle topRightPoint;

		private readonly Rectangle leftPoint;

		private readonly Rectangle rightPoint;

		private readonly Rectangle bottomPoint;

		private readonly Rectangle bottomLeftPoint;

		private readonly Rectangle bottomRightPoint;

		/// <summary>
		/// Holds the eight handles in creation order; VisualChildrenCount and GetVisualChild expose
		/// them to WPF as this adorner's children.
		/// </summary>
		private readonly VisualCollection VisualChildren;

		/// <summary>
		/// Last pointer position in the parent's coordinates, updated on every drag move so each
		/// resize gets only the newest increment.
		/// </summary>
		private Point MousePressedPosition;

		private bool MouseDown;

		private readonly IElement element;

		public IElement SelectedElement => element;

		protected override int VisualChildrenCount => VisualChildren.Count;

		public EightPointAdorner(UIElement adornedElement)
			: base(adornedElement)
		{
			// The adorned element must implement IElement, or this cast throws
			// InvalidCastException.
			element = (IElement)adornedElement;
			VisualChildren = new VisualCollection(this);
			// The order of these calls sets the order of the visual children.
			AddRectangleHook(ref topLeftPoint, Cursors.SizeNWSE);
			AddRectangleHook(ref topRightPoint, Cursors.SizeNESW);
			AddRectangleHook(ref bottomLeftPoint, Cursors.SizeNESW);
			AddRectangleHook(ref bottomRightPoint, Cursors.SizeNWSE);
			AddRectangleHook(ref leftPoint, Cursors.SizeWE);
			AddRectangleHook(ref topPoint, Cursors.SizeNS);
			AddRectangleHook(ref rightPoint, Cursors.SizeWE);
			AddRectangleHook(ref bottomPoint, Cursors.SizeNS);
		}

		public void ClearSelection()
		{
			// Removes from the layer of the element given at construction; if no layer is found
			// the call does nothing.
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer((Visual)SelectedElement.Content);
			adornerLayer?.Remove(this);
		}

		public void SelectElement(IElement element)
		{
			// Adds to the layer of the passed element's content, while SelectedElement stays the
			// constructor's element; Content must be a Visual for the cast to succeed.
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer((Visual)element.Content);
			adornerLayer?.Add(this);
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			// Positions use the element's DesiredSize rather than finalSize.
			Size desiredSize = AdornedElement.DesiredSize;
			double width = desiredSize.Width;
			desiredSize = AdornedElement.DesiredSize;
			double height = desiredSize.Height;
			// Each handle is offset by -5 so its centre sits on the point; with width 100 the top
			// handle spans x 45 to 55, centred on 50.
			topLeftPoint.Arrange(new Rect(-5.0, -5.0, 10.0, 10.0));
			topPoint.Arrange(new Rect(width / 2.0 - 5.0, -5.0, 10.0, 10.0));
			topRightPoint.Arrange(new Rect(width - 5.0, -5.0, 10.0, 10.0));
			leftPoint.Arrange(new Rect(-5.0, height / 2.0 - 5.0, 10.0, 10.0));
			rightPoint.Arrange(new Rect(width - 5.0, height / 2.0 - 5.0, 10.0, 10.0));
			bottomLeftPoint.Arrange(new Rect(-5.0, height - 5.0, 10.0, 10.0));
			bottomPoint.Arrange(new Rect(width / 2.0 - 5.0, height - 5.0, 10.0, 10.0));
			bottomRightPoint.Arrange(new Rect(width - 5.0, height - 5.0, 10.0, 10.0));
			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			return VisualChildren[index];
		}

		private void AddRectangleHook(ref Rectangle rectangle, Cursor cursor)
		{
			// Leaves a handle that already exists as it is, without adding a second copy.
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
			rectangle.MouseDown += Rectangle_MouseDown;
			rectangle.MouseMove += Rectangle_MouseMove;
			rectangle.MouseUp += Rectangle_MouseUp;
			rectangle.MouseLeave += Rectangle_MouseLeave;
			VisualChildren.Add(rectangle);
		}

		private void FixSize(FrameworkElement rect)
		{
			if (double.IsNaN(rect.Width))
			{
				rect.Width = AdornedElement.DesiredSize.Width;
			}
			if (double.IsNaN(rect.Height))
			{
				rect.Height = AdornedElement.DesiredSize.Height;
			}
		}

		private void Rectangle_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Measured against the adorner's parent so that the same frame is used in MouseMove.
			MousePressedPosition = e.GetPosition((IInputElement)base.Parent);
			// Capturing the handle keeps move events coming to it when the pointer travels faster
			// than the small square.
			e.MouseDevice.Capture((IInputElement)sender);
			MouseDown = true;
		}

		private void Rectangle_MouseLeave(object sender, MouseEventArgs e)
		{
			// Leaving the handle ends the drag just as a button release does.
			e.MouseDevice.Capture(null);
			MouseDown = false;
		}

		private void Rectangle_MouseMove(object sender, MouseEventArgs e)
		{
			if (!MouseDown)
			{
				return;
			}
			// Example: pressed at (10,10), moved to (13,8), gives a delta of (3,-2) before
			// scaling.
			Point position = e.GetPosition((IInputElement)base.Parent);
			Vector vector = Point.Subtract(position, MousePressedPosition) * UIEditor.SharedCurrentScale;
			MousePressedPosition = position;
			if (sender == topLeftPoint)
			{
				ResizeTopLeft(vector);
			}
			else if (sender == topPoint)
			{
				ResizeTop(vector);
			}
			else if (sender == topRightPoint)
			{
				ResizeTopRight(vector);
			}
			else if (sender == leftPoint)
			{
				ResizeLeft(vector);
			}
			else if (sender == rightPoint)
			{
				ResizeRight(vector);
			}
			else if (sender == bottomLeftPoint)
			{
				ResizeBottomLeft(vector);
			}
			else if (sender == bottomPoint)
			{
				ResizeBottom(vector);
			}
			else if (sender == bottomRightPoint)
			{
				ResizeBottomRight(vector);
			}
		}

		private void Rectangle_MouseUp(object sender, MouseButtonEventArgs e)
		{
			e.MouseDevice.Capture(null);
			MouseDown = false;
		}

		private void ResizeBottom(Vector vector)
		{
			// Dividing by SharedCurrentScale undoes the multiply in Rectangle_MouseMove, so Resize
			// gets the raw pointer delta.
			Vector vector2 = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
			// Only the fourth offset moves, with the sign reversed: dragging down 4 passes 0, 0,
			// 0, -4.
			DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, 0.0, 0.0, -vector2.Y);
		}

		private void ResizeBottomLeft(Vector vector)
		{
			Vector vector2 = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
			// Dragging by (3,4) passes -3, 0, 3, -4.
			DevCommands.Resize(UIHelper.Selection.Multiple, -vector2.X, 0.0, vector2.X, -vector2.Y);
		}

		private void ResizeBottomRight(Vector vector)
		{
			Vector vector2 = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, 0.0, -vector2.X, -vector2.Y);
		}

		private void ResizeLeft(Vector vector)
		{
			Vector vector2 = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
			// Horizontal only: dragging left by 3, a delta of -3, passes 3, 0, -3, 0.
			DevCommands.Resize(UIHelper.Selection.Multiple, -vector2.X, 0.0, vector2.X, 0.0);
		}

		private void ResizeRight(Vector vector)
		{
			Vector vector2 = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
			// Dragging right by 4 passes 0, 0, -4, 0.
			DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, 0.0, -vector2.X, 0.0);
		}

		private void ResizeTop(Vector vector)
		{
			Vector vector2 = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, -vector2.Y, 0.0, vector2.Y);
		}

		private void ResizeTopLeft(Vector vector)
		{
			Vector vector2 = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
			// Both axes enter twice with opposite signs: a delta of (2,3) passes -2, -3, 2, 3.
			DevCommands.Resize(UIHelper.Selection.Multiple, -vector2.X, -vector2.Y, vector2.X, vector2.Y);
		}

		private void ResizeTopRight(Vector vector)
		{
			Vector vector2 = new Vector(vector.X / UIEditor.SharedCurrentScale, vector.Y / UIEditor.SharedCurrentScale);
			// A delta of (2,3) passes 0, -3, -2, 3.
			DevCommands.Resize(UIHelper.Selection.Multiple, 0.0, -vector2.Y, -vector2.X, vector2.Y);
		}
	}
}
