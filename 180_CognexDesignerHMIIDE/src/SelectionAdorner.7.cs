using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Cognex.Designer.HMI.IDE
{
	/// <summary>
	/// Adorner for design surface
	/// </summary>
	public class SelectionAdorner : Adorner
	{
		private readonly VisualCollection visualCollection;

		private readonly Rectangle rectangle;

		/// <summary>
		/// Create adorner for an element
		/// </summary>
		/// <param name="adornedElement">Adorned element</param>
		public SelectionAdorner(UIElement adornedElement)
			: base(adornedElement)
		{
			this.visualCollection = new VisualCollection(this);
			this.rectangle = new Rectangle();
			// Mouse events pass through the rectangle to the surface below, so dragging over it
			// does not interrupt the selection.
			this.rectangle.IsHitTestVisible = false;
			this.visualCollection.Add(this.rectangle);
		}

		/// <summary>
		/// Start position of adorner
		/// </summary>
		public Point StartPoint
		{
			get;
			set;
		}

		/// <summary>
		/// End position of adorner
		/// </summary>
		public Point EndPoint
		{
			get;
			set;
		}

		/// <summary>
		/// Get adorner visual
		/// </summary>
		public Rectangle Rectangle
		{
			get { return this.rectangle; }
		}

		/// <summary>
		/// Update and redraw adorner
		/// </summary>
		public void Update()
		{
			Rect rect = new Rect(this.StartPoint, this.EndPoint);

			// Drags of 10 units or less in either direction stay hidden, so a simple click does
			// not flash a rectangle. Rect normalises the corners, so dragging up or left also
			// works.
			if (rect.Width > 10 && rect.Height > 10)
			{
				this.rectangle.Visibility = Visibility.Visible;
			}
			else
			{
				this.rectangle.Visibility = Visibility.Hidden;
			}

			// The parent is null until the adorner is added to a layer; then only visibility is
			// changed and no layout pass is requested.
			AdornerLayer parent = (AdornerLayer)this.Parent;

			if (parent != null)
			{
				parent.Update(this.AdornedElement);
			}
		}

		/// <summary>
		/// Number of children
		/// </summary>
		protected override int VisualChildrenCount
		{
			get { return this.visualCollection.Count; }
		}

		/// <summary>
		/// Arrange adorner
		/// </summary>
		/// <param name="finalSize">Final size</param>
		/// <returns>Final size</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// do not show if point is 0,0
			if (this.EndPoint.X == 0 && this.EndPoint.Y == 0)
			{
				return finalSize;
			}

			this.rectangle.Arrange(new Rect(this.StartPoint, this.EndPoint));
			return finalSize;
		}

		/// <summary>
		/// Get visual by index
		/// </summary>
		/// <param name="index">index of visual</param>
		/// <returns>Visual</returns>
		protected override Visual GetVisualChild(int index)
		{
			return this.visualCollection[index];
		}
	}
}
