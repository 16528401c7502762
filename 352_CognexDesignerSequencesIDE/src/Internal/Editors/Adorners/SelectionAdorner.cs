using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
	/// <summary>
	/// Adorner class that overrides the default rubber-band selection feedback found in
	/// WPF ListBoxes.
	/// </summary>
	class SelectionAdorner : Adorner
	{
		// Member variables
		VisualCollection visualChildren;

		/// <summary>
		/// Creates the adorner and its selection rectangle for the given element.
		/// </summary>
		/// <param name="adornedElement">The element the selection is drawn over.</param>
		public SelectionAdorner(UIElement adornedElement)
			: base(adornedElement)
		{
			// Lets mouse events pass through to the element underneath during the drag.
			IsHitTestVisible = false;
			// Owning the collection makes the rectangle a visual child, which VisualChildrenCount
			// and GetVisualChild report.
			visualChildren = new VisualCollection(this);
			Rectangle = new Rectangle();
			Rectangle.Stroke = Brushes.Gray;
			visualChildren.Add(Rectangle);
		}

		/// <summary>
		/// The point at which the rubber-band selection ends.
		/// </summary>
		public Point EndPoint { get; set; }

		/// <summary>
		/// The point at which the rubber-band selection begins.
		/// </summary>
		public Point StartPoint { get; set; }

		/// <summary>
		/// The selection rectangle drawn in response to mouse-down-move events.
		/// </summary>
		public Rectangle Rectangle { get; }

		/// <summary>
		/// Update the selection every time the mouse moves.
		/// </summary>
		public void Update()
		{
			// Compute the selection rectangle; make it visible if its width and height
			// are greater than 10 pixels, hidden if not
			Rect rectangle = new Rect(StartPoint, EndPoint);
			// Both sides must be strictly over 10. For example, start (50,50) and end (45,70) give
			// width 5 and height 20, so the rectangle stays hidden.
			if (rectangle.Width > 10.0 && rectangle.Height > 10.0)
				Rectangle.Visibility = Visibility.Visible;
			else
				Rectangle.Visibility = Visibility.Hidden;

			// Need a parent to update
			AdornerLayer parent = (AdornerLayer)this.Parent;
			// Parent is null until the adorner is added to a layer. Updating the layer re-runs
			// ArrangeOverride, which moves the rectangle to the new points.
			parent?.Update(this.AdornedElement);
		}

		/// <summary>
		/// Gets the number of visual child elements within this element.
		/// </summary>
		protected override int VisualChildrenCount { get { return visualChildren.Count; } }

		/// <summary>
		/// Arranges the selection rectangle once a start point has been set.
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// A start point at the origin counts as unset, so the rectangle is only arranged once
			// a drag has set a start point. Rect takes the two corners in either order, so
			// dragging up or left also works.
			if (StartPoint.X != 0.0 || StartPoint.Y != 0.0)
				Rectangle.Arrange(new Rect(StartPoint, EndPoint));

			return finalSize;
		}

		/// <summary>
		/// Get visual child element by index within children collection
		/// </summary>
		protected override Visual GetVisualChild(int index) { return visualChildren[index]; }
	}
}
