/*
 * Draws eight grey handles on the corners and edge midpoints of an adorned element and turns
 * handle drags into resize commands. SelectElement and ClearSelection attach or detach the adorner
 * through the adorner layer of an element's content. AddVertex builds each handle once and stores
 * it in visuals, which backs the visual-child overrides, and ArrangeOverride places the handles
 * from the adorned element's desired size. A drag starts on mouse down with capture; each move
 * sends the pointer delta to the Resize method for the handle that raised it, and mouse up or
 * leave ends the drag.
 */
using System.Windows;
using System.Windows.Controls;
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
	public partial class EightPointAdorner : Adorner, IElementSelector, ISelector<IElement>
	{
		public IElement SelectedElement => selectedElement;

		/// <summary>
		/// Content must be a UIElement or the cast throws; if no adorner layer exists above it, the
		/// call does nothing.
		/// </summary>
		public void ClearSelection()
		{
			UIElement uIElement = (UIElement)selectedElement.Content;
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(uIElement);

			if (adornerLayer != null)
			{
				adornerLayer.Remove(this);
			}
		}

		/// <summary>
		/// Same lookup as ClearSelection but adds the adorner, so it is silently skipped when the
		/// content has no adorner layer.
		/// </summary>
		public void SelectElement(IElement element)
		{
			UIElement uIElement = (UIElement)element.Content;
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(uIElement);

			if (adornerLayer != null)
			{
				adornerLayer.Add(this);
			}
		}

		/// <summary>
		/// Counting visuals lets WPF render and hit-test exactly the rectangles added by AddVertex.
		/// </summary>
		protected override int VisualChildrenCount => visuals.Count;

		protected override Size ArrangeOverride(Size finalSize)
		{
			double num = 0, num2 = 0;
			Size size = AdornedElement.DesiredSize;
			num = size.Width;
			Size size2 = ((UIElement)AdornedElement).DesiredSize;
			num2 = size2.Height;

			// Each 10x10 rectangle is offset by 5 so it is centred on its point; for a 100x40
			// element the right-centre handle lands at (95, 15).
			TopLeftVertex.Arrange(new Rect(-5.0, -5.0, 10.0, 10.0));
			RightCenterVertex.Arrange(new Rect(num - 5.0, num2 / 2.0 - 5.0, 10.0, 10.0));
			LeftCenterVertex.Arrange(new Rect(-5.0, num2 / 2.0 - 5.0, 10.0, 10.0));
			BottomCenterVertex.Arrange(new Rect(num / 2.0 - 5.0, num2 - 5.0, 10.0, 10.0));
			TopCenterVertex.Arrange(new Rect(num / 2.0 - 5.0, -5.0, 10.0, 10.0));
			TopRightVertex.Arrange(new Rect(num - 5.0, -5.0, 10.0, 10.0));
			BottomLeftVertex.Arrange(new Rect(-5.0, num2 - 5.0, 10.0, 10.0));
			BottomRightVertex.Arrange(new Rect(num - 5.0, num2 - 5.0, 10.0, 10.0));

			// The requested size is returned unchanged, since the handles may extend past the
			// adorned bounds.
			return finalSize;
		}

		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
		{
			base.OnRenderSizeChanged(sizeInfo);
		}

		protected override Visual GetVisualChild(int index)
		{
			return visuals[index];
		}

		private void Vertex_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// The start point is taken in Parent coordinates, and capture keeps move events coming
			// to this handle even when the pointer moves faster than the handle follows.
			initialMousePosition = e.GetPosition((IInputElement)Parent);
			e.MouseDevice.Capture((IInputElement)sender);
			MouseCaptured = true;
		}

		private void Vertex_MouseMove(object sender, MouseEventArgs e)
		{
			if (!MouseCaptured)
			{
				return;
			}
			Point point2 = e.GetPosition((IInputElement)Parent);
			// The delta is multiplied by the shared scale here and divided by it again in each
			// Resize method, so with scale 2 a 3-unit move becomes 6 and then 3 again.
			Vector vector = Point.Subtract(point2, initialMousePosition) * DocumentEditors.UIEditor.SharedCurrentScale;
			// Resetting the reference point makes every later delta incremental rather than
			// measured from where the drag began.
			initialMousePosition = point2;
			if (sender == TopLeftVertex)
			{
				ResizeLeftTop(vector);
			}
			else if (sender == TopCenterVertex)
			{
				ResizeTop(vector);
			}
			else if (sender == TopRightVertex)
			{
				ResizeTopRight(vector);
			}
			else if (sender == LeftCenterVertex)
			{
				ResizeLeft(vector);
			}
			else
			{
				// Any sender that matches none of the eight handles falls through to the return
				// without resizing.
				if (sender != RightCenterVertex)
				{
					if (sender == BottomLeftVertex)
					{
						ResizeBottomLeft(vector);
					}
					else if (sender == BottomCenterVertex)
					{
						ResizeBottom(vector);
					}
					else if (sender == BottomRightVertex)
					{
						ResizeRightBottom(vector);
					}
					return;
				}
				ResizeRight(vector);
			}
		}

		private void Vertex_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Releasing capture and clearing the flag means later moves return early until the
			// next mouse down.
			e.MouseDevice.Capture(null);
			MouseCaptured = false;
		}

		private void Vertex_MouseLeave(object sender, MouseEventArgs e)
		{
			e.MouseDevice.Capture(null);
			MouseCaptured = false;
		}

		/// <summary>
		/// The null check lets repeated calls reuse an existing handle instead of adding a
		/// duplicate to visuals.
		/// </summary>
		private void AddVertex(ref Rectangle vertex, Cursor vertexCursor, int vertexTag)
		{
			if (vertex == null)
			{
				vertex = new Rectangle();
				vertex.Fill = new SolidColorBrush(Colors.Gray);
				vertex.Tag = -1;
				vertex.Cursor = vertexCursor;
				vertex.Height = 10.0;
				vertex.Width = 10.0;
				vertex.MouseDown += Vertex_MouseDown;
				vertex.MouseLeave += Vertex_MouseLeave;
				vertex.MouseMove += Vertex_MouseMove;
				vertex.MouseUp += Vertex_MouseUp;
				vertex.Opacity = 0.4;
				visuals.Add(vertex);
			}
		}

		/// <summary>
		/// An unset (NaN) width or height is replaced with the adorned element's desired size,
		/// giving the element explicit dimensions.
		/// </summary>
		private void SetWidth(FrameworkElement element)
		{
			if (double.IsNaN(element.Width))
			{
				element.Width = ((UIElement)this.AdornedElement).DesiredSize.Width;
			}
			if (double.IsNaN(element.Height))
			{
				element.Height = ((UIElement)this.AdornedElement).DesiredSize.Height;
			}
		}

		private void ResizeBottom(Vector delta)
		{
			Vector v = new Vector(delta.X / DocumentEditors.UIEditor.SharedCurrentScale, delta.Y / DocumentEditors.UIEditor.SharedCurrentScale);
			// The cast and command act on every element in the shared multiple selection, not only
			// the adorned one.
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, 0.0, 0.0, (0.0 - v.Y));
		}

		private void ResizeLeftTop(Vector delta)
		{
			Vector v = new Vector(delta.X / DocumentEditors.UIEditor.SharedCurrentScale, delta.Y / DocumentEditors.UIEditor.SharedCurrentScale);
			// Each corner passes the sum of its two edges' arguments, here left (-x, 0, x, 0) plus
			// top (0, -y, 0, y).
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, (0.0 - v.X), (0.0 - v.Y), v.X, v.Y);
		}

		private void ResizeTop(Vector delta)
		{
			Vector v = new Vector(delta.X / DocumentEditors.UIEditor.SharedCurrentScale, delta.Y / DocumentEditors.UIEditor.SharedCurrentScale);
			// Dragging this handle down by 4 passes (0, -4, 0, 4); horizontal motion is ignored.
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, (0.0 - v.Y), 0.0, v.Y);
		}

		private void ResizeTopRight(Vector delta)
		{
			Vector v = new Vector(delta.X / DocumentEditors.UIEditor.SharedCurrentScale, delta.Y / DocumentEditors.UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, (0.0 - v.Y), (0.0 - v.X), v.Y);
		}

		private void ResizeLeft(Vector delta)
		{
			Vector v = new Vector(delta.X / DocumentEditors.UIEditor.SharedCurrentScale, delta.Y / DocumentEditors.UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, (0.0 - v.X), 0.0, v.X, 0.0);
		}

		private void ResizeBottomLeft(Vector delta)
		{
			Vector v = new Vector(delta.X / DocumentEditors.UIEditor.SharedCurrentScale, delta.Y / DocumentEditors.UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, (0.0 - v.X), 0.0, v.X, (0.0 - v.Y));
		}

		private void ResizeRight(Vector delta)
		{
			Vector v = new Vector(delta.X / DocumentEditors.UIEditor.SharedCurrentScale, delta.Y / DocumentEditors.UIEditor.SharedCurrentScale);
			// Only the third argument changes, so dragging right by 5 passes (0, 0, -5, 0).
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, 0.0, (0.0 - v.X), 0.0);
		}

		private void ResizeRightBottom(Vector delta)
		{
			Vector v = new Vector(delta.X / DocumentEditors.UIEditor.SharedCurrentScale, delta.Y / DocumentEditors.UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, 0.0, (0.0 - v.X), (0.0 - v.Y));
		}
	}
}
