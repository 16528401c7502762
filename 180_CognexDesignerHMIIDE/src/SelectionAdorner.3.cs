using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE
{
	/// <summary>
	/// Draggable Selection Area.
	/// </summary>
	public partial class SelectionAdorner : Adorner
	{
		/// <summary>
		/// Gets or sets the start point of the selection area.
		/// </summary>
		public Point StartPoint
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the end point of the selection area.
		/// </summary>
		public Point EndPoint
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the selection area.
		/// </summary>
		public Rectangle Rectangle
		{
			get;
		}

		/// <summary>
		/// Update selection area.
		/// </summary>
		public void Update()
		{
			Rect rect = new Rect(this.StartPoint, this.EndPoint);
			// The rectangle is shown only when the drag spans more than 10 units in both
			// directions. For example, 50 by 8 stays hidden, so a click or a thin drag draws no
			// box.
			if (rect.Width > 10.0 && rect.Height > 10.0)
			{
				this.Rectangle.Visibility = Visibility.Visible;
			}
			else
			{
				this.Rectangle.Visibility = Visibility.Hidden;
			}

			// Before the adorner is added to a layer, its parent is null and no redraw is
			// requested.
			AdornerLayer adornerLayer = (AdornerLayer)this.Parent;
			if (adornerLayer == null)
			{
				return;
			}
			adornerLayer.Update(this.AdornedElement);
		}

		/// <summary>
		/// Returns the number of children Visual collection.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get
			{
				return this._elements.Count;
			}
		}

		/// <summary>
		/// Arrange the adorner.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that the adorner should occupy.</param>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// An end point still at the origin means no drag has been recorded yet, so the
			// rectangle is not arranged.
			if (this.EndPoint.X != 0.0 || this.EndPoint.Y != 0.0)
			{
				this.Rectangle.Arrange(new Rect(this.StartPoint, this.EndPoint));
			}
			return finalSize;
		}

		/// <summary>
		/// Overrides System.Windows.Media.Visual.GetVisualChild(System.Int32), and returns
		/// a child at the specified index from a collection of child elements.
		/// </summary>
		/// <param name="index">The zero-based index of the requested child element in the collection.</param>
		protected override Visual GetVisualChild(int index)
		{
			// The index must be below VisualChildrenCount.
			return this._elements[index];
		}
	}
}
