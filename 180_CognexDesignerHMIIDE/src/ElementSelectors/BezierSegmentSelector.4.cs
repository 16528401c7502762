/*
 * Shows four small gray squares over a Bezier segment, one on its start point and one on each of
 * Point1, Point2 and Point3, and moves the matching point when a square is dragged. SelectElement
 * adds this adorner to the element's adorner layer, and ClearSelection removes it. InitSegmentDrag
 * creates each square once and adds it to visualChildren, and ArrangeOverride centers the squares
 * on their points. The mouse handlers share StartPoint and isDraged: a press starts a drag, each
 * move applies the offset since the last move, and a release or leave ends it.
 */
namespace Cognex.Designer.HMI.IDE.ElementSelectors {
	using Cognex.Designer.HMI.IDE.DocumentEditors;
	using Cognex.Designer.HMI.Internal;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Shapes;

	/// <summary>
	/// The BezierSegmentSelector class is to control the interaction with IBezierSegment elements.
	/// </summary>
	public partial class BezierSegmentSelector : Adorner, IElementSelector {

		/// <summary>
		/// Gets the currently selected element.
		/// </summary>
		public IElement SelectedElement { get => Element; }

		/// <summary>
		/// This and GetVisualChild expose visualChildren to WPF, which lets the squares render and
		/// receive mouse input.
		/// </summary>
		protected override int VisualChildrenCount { get => visualChildren.Count; }

		/// <summary>
		/// Cancel the reference to the element.
		/// Remove the adorner layer.
		/// </summary>
		public void ClearSelection() => AdornerLayer.GetAdornerLayer((Visual)SelectedElement.Content)?.Remove(this);

		/// <summary>
		/// Selects the specified element.
		/// </summary>
		/// <param name="element">The element.</param>
		public void SelectElement(IElement element) {
			AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer((Visual)element.Content);
			// If the element has no adorner layer above it, selection does nothing.
			if (adornerLayer == null)
				return;
			adornerLayer.Add(this);
		}

		protected override Size ArrangeOverride(Size finalSize) {
			// Each index places one 10x10 square centered on its point; a point at (100, 40) gives
			// the rect (95, 35, 10, 10).
			for (int i = 0; i < 4; i++) {
				Rect finalRect = new Rect();
				switch (i) {
					case 0:
						finalRect = new Rect(segment.Point3X - 5, segment.Point3Y - 5, 10, 10);
						segment1.Arrange(finalRect);
						break;
					case 1:
						finalRect = new Rect(segment.StartX - 5, segment.StartY - 5, 10, 10);
						segment0.Arrange(finalRect);
						break;
					case 2:
						finalRect = new Rect(segment.Point1X - 5, segment.Point1Y - 5, 10, 10);
						segment2.Arrange(finalRect);
						break;
					default:
						finalRect = new Rect(segment.Point2X - 5, segment.Point2Y - 5, 10, 10);
						segment3.Arrange(finalRect);
						break;
				}
			}
			return finalSize;
		}

		protected override Visual GetVisualChild(int index) => (Visual)visualChildren[index];

		/// <summary>
		/// A square that already exists is kept. The ref parameter stores the new square in the
		/// caller's field.
		/// </summary>
		private void InitSegmentDrag(ref Rectangle target, Cursor cursor, int pointType) {
			if (target != null)
				return;
			var copy = new Rectangle();
			copy.Fill = new SolidColorBrush(Colors.Gray);
			copy.Tag = -1;
			copy.Cursor = cursor;
			copy.Height = 10;
			copy.Width = 10;
			copy.Opacity = 0.4;
			target = copy;
			target.MouseDown += Target_MouseDown;
			target.MouseMove += Target_MouseDrag;
			target.MouseUp += Target_MouseUp;
			target.MouseLeave += TargetContainer_MouseLeave;
			visualChildren.Add(target);
		}

		private void Thumb_DragDelta(FrameworkElement element) {
			if (double.IsNaN(Width))
				Width = AdornedElement.DesiredSize.Width;
			if (double.IsNaN(Height))
				Height = AdornedElement.DesiredSize.Height;
		}

		private void Target_MouseDown(object sender, MouseButtonEventArgs e) {
			// The press position is measured against Parent, the same reference that
			// Target_MouseDrag uses.
			StartPoint = e.GetPosition((IInputElement)Parent);
			// Capturing the mouse keeps move events going to the pressed square.
			e.MouseDevice.Capture((IInputElement)sender);
			isDraged = true;
		}

		private void TargetContainer_MouseLeave(object sender, MouseEventArgs e) {
			e.MouseDevice.Capture(null);
			isDraged = false;
		}

		private void Target_MouseDrag(object sender, MouseEventArgs e) {
			if (isDraged) {
				Point actualPoint = e.GetPosition((IInputElement)Parent);
				Vector dragDelta = actualPoint - StartPoint;
				// A 4-pixel move at scale 2 shifts the point by 8.
				dragDelta = dragDelta * UIEditor.SharedCurrentScale;
				if (sender == segment2) {
					segment.Point1X += dragDelta.X;
					segment.Point1Y += dragDelta.Y;
				} else if (sender == segment1) {
					segment.Point3X = segment.Point3X + dragDelta.X;
					segment.Point3Y = segment.Point3Y + dragDelta.Y;
				} else if (sender == segment3) {
					segment.Point2X = segment.Point2X + dragDelta.X;
					segment.Point2Y = segment.Point2Y + dragDelta.Y;
				} else if (sender == segment0) { // movendo el inicio de la curva
					segment.StartX = segment.StartX + dragDelta.X;
					segment.StartY = segment.StartY + dragDelta.Y;
				}
				// Resetting the start point makes each move apply only the distance since the
				// previous move.
				StartPoint = actualPoint;
			}
		}
		private void Target_MouseUp(object sender, MouseButtonEventArgs e) {
			e.MouseDevice.Capture(null);
			isDraged = false;
		}
	}
}
