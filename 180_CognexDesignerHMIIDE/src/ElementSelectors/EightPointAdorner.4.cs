/*
 * Draws eight small gray handles on the corners and edge midpoints of an adorned element and turns
 * drags on them into resize commands for the current selection. A handle's mouse-down captures the
 * mouse and records a start point. Each later move passes the increment, signed per handle, to
 * DevCommands.Resize. Mouse-up or mouse-leave releases capture and ends the drag.
 */
using Cognex.Designer.HMI.IDE.Commands;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
	public partial class EightPointAdorner : Adorner, IElementSelector
	{
		/// <summary>
		/// True only between a handle's mouse-down and its mouse-up or mouse-leave; moves are
		/// ignored otherwise.
		/// </summary>
		private bool isMouseDown;
		/// <summary>
		/// Replaced on every handled move, so each resize gets only the increment since the last
		/// event, not the whole drag.
		/// </summary>
		private Point startPoint;
		/// <summary>
		/// Holds the handles in creation order and backs VisualChildrenCount and GetVisualChild.
		/// </summary>
		private VisualCollection visuals;
		private Rectangle topLeft;
		private Rectangle top;
		private Rectangle topRight;
		private Rectangle left;
		private Rectangle right;
		private Rectangle bottomLeft;
		private Rectangle bottom;
		private Rectangle bottomRight;

		public IElement SelectedElement
		{
			get;
			private set;
		}

		protected override int VisualChildrenCount => visuals.Count;

		public void ClearSelection()
		{
			// If SelectedElement's content has no adorner layer, nothing is removed.
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(SelectedElement.Content);
			if (adornerLayer != null)
			{
				adornerLayer.Remove(this);
			}
		}

		public void SelectElement(IElement element)
		{
			AdornerLayer.GetAdornerLayer(element.Content)?.Add(this);
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			double width = AdornedElement.DesiredSize.Width;
			double height = AdornedElement.DesiredSize.Height;
			// Each handle is a 10 by 10 box centered on its anchor, hence the 5 offsets; for a 100
			// by 40 element, top lands at (45, -5) and right at (95, 15).
			topLeft.Arrange(new Rect(-5.0, -5.0, 10.0, 10.0));
			topRight.Arrange(new Rect(width - 5.0, -5.0, 10.0, 10.0));
			bottomLeft.Arrange(new Rect(-5.0, height - 5.0, 10.0, 10.0));
			bottomRight.Arrange(new Rect(width - 5.0, height - 5.0, 10.0, 10.0));
			top.Arrange(new Rect(width / 2.0 - 5.0, -5.0, 10.0, 10.0));
			right.Arrange(new Rect(width - 5.0, height / 2.0 - 5.0, 10.0, 10.0));
			left.Arrange(new Rect(-5.0, height / 2.0 - 5.0, 10.0, 10.0));
			bottom.Arrange(new Rect(width / 2.0 - 5.0, height - 5.0, 10.0, 10.0));
			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			return visuals[index];
		}

		private void CreateThumbRectAndAddToAdorner(ref Rectangle r, Cursor cursor, int index)
		{
			// Through the ref parameter the caller's field gets the new handle; an existing handle
			// is left alone, so visuals never holds it twice.
			if (r != null)
			{
				return;
			}
			r = new Rectangle
			{
				Fill = new SolidColorBrush(Colors.Gray),
				Tag = -1,
				Cursor = cursor,
				Height = 10.0,
				Width = 10.0,
				Opacity = 0.4
			};
			r.Cursor = cursor;
			r.MouseDown += new MouseButtonEventHandler(r_MouseDown);
			r.MouseMove += new MouseEventHandler(r_MouseMove);
			r.MouseUp += new MouseButtonEventHandler(r_MouseUp);
			r.MouseLeave += new MouseEventHandler(r_MouseLeave);
			visuals.Add(r);
		}

		private void ApplyDefaultSize(FrameworkElement element)
		{
			// NaN is WPF's unset size; only unset dimensions take the adorned element's desired
			// size.
			if (double.IsNaN(element.Width))
			{
				element.Width = AdornedElement.DesiredSize.Width;
			}
			if (double.IsNaN(element.Height))
			{
				element.Height = AdornedElement.DesiredSize.Height;
			}
		}

		private void r_MouseDown(object sender, MouseButtonEventArgs e)
		{
			startPoint = e.GetPosition((IInputElement)Parent);
			// Capture keeps move events on this handle even when the pointer runs off it.
			e.MouseDevice.Capture((IInputElement)sender);
			isMouseDown = true;
		}

		private void r_MouseLeave(object sender, MouseEventArgs e)
		{
			e.MouseDevice.Capture((IInputElement)null);
			isMouseDown = false;
		}

		private void r_MouseMove(object sender, MouseEventArgs e)
		{
			if (!isMouseDown)
			{
				return;
			}
			Point point = e.GetPosition((IInputElement)Parent);
			// Each Size method divides by the same scale again, so it works with the raw movement:
			// at scale 2, a 3-unit move becomes 6, then 3.
			Vector vector = Point.Subtract(point, startPoint) * UIEditor.SharedCurrentScale;
			startPoint = point;
			// Reference comparison picks the handle; a sender matching none does nothing.
			if (sender == topLeft)
			{
				SizeTopLeft(vector);
			}
			else if (sender == top)
			{
				SizeTop(vector);
			}
			else if (sender == topRight)
			{
				SizeTopRight(vector);
			}
			else if (sender == right)
			{
				SizeRight(vector);
			}
			else if (sender == bottomRight)
			{
				SizeBottomRight(vector);
			}
			else if (sender == bottom)
			{
				SizeBottom(vector);
			}
			else if (sender == bottomLeft)
			{
				SizeBottomLeft(vector);
			}
			else if (sender == left)
			{
				SizeLeft(vector);
			}
		}

		private void r_MouseUp(object sender, MouseButtonEventArgs e)
		{
			e.MouseDevice.Capture((IInputElement)null);
			isMouseDown = false;
		}

		private void SizeBottom(Vector d)
		{
			Vector vector = new Vector(d.X / UIEditor.SharedCurrentScale, d.Y / UIEditor.SharedCurrentScale);
			// Across the Size methods, left handles pass -X first and +X third, and top handles
			// pass -Y second and +Y fourth. Right and bottom handles pass -X third or -Y fourth.
			// Unaffected axes pass zero.
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, 0.0, 0.0, 0.0 - vector.Y);
		}

		private void SizeBottomLeft(Vector d)
		{
			Vector vector = new Vector(d.X / UIEditor.SharedCurrentScale, d.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0 - vector.X, 0.0, vector.X, 0.0 - vector.Y);
		}

		private void SizeBottomRight(Vector d)
		{
			Vector vector = new Vector(d.X / UIEditor.SharedCurrentScale, d.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, 0.0, 0.0 - vector.X, 0.0 - vector.Y);
		}

		private void SizeLeft(Vector d)
		{
			Vector vector = new Vector(d.X / UIEditor.SharedCurrentScale, d.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0 - vector.X, 0.0, vector.X, 0.0);
		}

		private void SizeRight(Vector d)
		{
			Vector vector = new Vector(d.X / UIEditor.SharedCurrentScale, d.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, 0.0, 0.0 - vector.X, 0.0);
		}

		private void SizeTop(Vector d)
		{
			Vector vector = new Vector(d.X / UIEditor.SharedCurrentScale, d.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, 0.0 - vector.Y, 0.0, vector.Y);
		}

		private void SizeTopLeft(Vector d)
		{
			Vector vector = new Vector(d.X / UIEditor.SharedCurrentScale, d.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0 - vector.X, 0.0 - vector.Y, vector.X, vector.Y);
		}

		private void SizeTopRight(Vector d)
		{
			Vector vector = new Vector(d.X / UIEditor.SharedCurrentScale, d.Y / UIEditor.SharedCurrentScale);
			DevCommands.Resize((IElement[])UIHelper.Selection.Multiple, 0.0, 0.0 - vector.Y, 0.0 - vector.X, vector.Y);
		}
	}
}
