/*
 * Draws four draggable handles over a bezier segment's start point and three control points.
 * SelectElement adds the adorner to the layer above the element's content, and ClearSelection
 * removes it from the layer of the element held in the element field. Pressing a handle captures
 * the mouse and arms dragging. Each move adds the scaled pointer delta to the matching point, and
 * mouse up or leave releases the capture. ArrangeOverride centres every handle on its point again.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.HMI.IDE.DocumentEditors;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ElementSelectors
{
	/// <summary>
	/// Contract for a selector that holds one selected element of type T.
	/// </summary>
	public interface ISelector<T>
	{
		T SelectedElement { get; }

		void ClearSelection();

		void SelectElement(T element);
	}

	public partial class BezierSegmentSelector : Adorner, IElementSelector, ISelector<IElement>
	{
		public IElement SelectedElement
		{
			get
			{
				return this.element;
			}
		}

		protected override int VisualChildrenCount
		{
			get
			{
				return this.visualChildren.Count;
			}
		}

		/// <summary>
		/// Reads SelectedElement's content, so it needs an element already set; if no layer is
		/// found, nothing happens.
		/// </summary>
		public void ClearSelection()
		{
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer((Visual)this.SelectedElement.Content);
			if (adornerLayer != null)
			{
				adornerLayer.Remove(this);
			}
		}

		public void SelectElement(IElement element)
		{
			// WPF returns null when no adorner layer sits above the visual, and the selection is
			// then skipped silently.
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer((Visual)element.Content);
			if (adornerLayer == null)
			{
				return;
			}
			adornerLayer.Add(this);
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			// Each 10x10 handle is shifted by 5 so it is centred on its point, e.g. StartX 100,
			// StartY 40 gives the rect (95, 35, 10, 10).
			this.startRectangle.Arrange(new Rect(this.internalShape.StartX - 5.0, this.internalShape.StartY - 5.0, 10.0, 10.0));
			this.point1Rectangle.Arrange(new Rect(this.internalShape.Point1X - 5.0, this.internalShape.Point1Y - 5.0, 10.0, 10.0));
			this.point2Rectangle.Arrange(new Rect(this.internalShape.Point2X - 5.0, this.internalShape.Point2Y - 5.0, 10.0, 10.0));
			this.point3Rectangle.Arrange(new Rect(this.internalShape.Point3X - 5.0, this.internalShape.Point3Y - 5.0, 10.0, 10.0));
			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			// Indexes the list CreateRectangle fills, matching VisualChildrenCount.
			return this.visualChildren[index];
		}

		private void CreateRectangle(ref Rectangle r, Cursor c, int t)
		{
			// An existing handle is left alone, so its event wiring and its visual child entry
			// happen only once.
			if (r != null)
			{
				return;
			}
			r = new Rectangle
			{
				Fill = new SolidColorBrush(Colors.Gray),
				Tag = -1,
				Cursor = c,
				Height = 10.0,
				Width = 10.0,
				Opacity = 0.4
			};
			r.Cursor = c;
			r.MouseDown += this.Rectangle_MouseDown;
			r.MouseMove += this.Rectangle_MouseMove;
			r.MouseUp += this.Rectangle_MouseUp;
			r.MouseLeave += this.Rectangle_MouseLeave;
			this.visualChildren.Add(r);
		}

		private void UpdateSize(FrameworkElement elem)
		{
			// Only unset (NaN) sizes take the adorned element's desired size; explicit sizes are
			// kept.
			if (double.IsNaN(base.Width))
			{
				base.Width = this.AdornedElement.DesiredSize.Width;
			}
			if (double.IsNaN(base.Height))
			{
				base.Height = this.AdornedElement.DesiredSize.Height;
			}
		}

		private void Rectangle_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this.startPoint = e.GetPosition((IInputElement)base.Parent);
			// Capturing sends later move events to this handle even when the pointer runs ahead of
			// it.
			e.MouseDevice.Capture((IInputElement)sender);
			this.shouldMove = true;
		}

		private void Rectangle_MouseLeave(object sender, MouseEventArgs e)
		{
			e.MouseDevice.Capture(null);
			this.shouldMove = false;
		}

		private void Rectangle_MouseUp(object sender, MouseButtonEventArgs e)
		{
			e.MouseDevice.Capture(null);
			this.shouldMove = false;
		}

		private void Rectangle_MouseMove(object sender, MouseEventArgs e)
		{
			if (!this.shouldMove)
			{
				return;
			}
			Point point = e.GetPosition((IInputElement)base.Parent);
			// The delta since the last event is scaled, e.g. a 10 px move right at scale 2 adds 20
			// to X. Updating startPoint keeps each step incremental.
			Vector vector = (point - this.startPoint) * UIEditor.SharedCurrentScale;
			this.startPoint = point;
			// The sender's identity picks which point the delta is applied to.
			if (sender == this.point1Rectangle)
			{
				IBezierSegment bezierSegment = this.internalShape;
				bezierSegment.Point1X += vector.X;
				IBezierSegment bezierSegment2 = this.internalShape;
				bezierSegment2.Point1Y += vector.Y;
				return;
			}
			if (sender == this.point2Rectangle)
			{
				IBezierSegment bezierSegment3 = this.internalShape;
				bezierSegment3.Point2X += vector.X;
				IBezierSegment bezierSegment4 = this.internalShape;
				bezierSegment4.Point2Y += vector.Y;
				return;
			}
			if (sender == this.point3Rectangle)
			{
				this.internalShape.Point3X += vector.X;
				this.internalShape.Point3Y += vector.Y;
				return;
			}
			if (sender == this.startRectangle)
			{
				this.internalShape.StartX += vector.X;
				this.internalShape.StartY += vector.Y;
				return;
			}
		}
	}
}
