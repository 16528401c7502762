using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;


namespace Cognex.Designer.HMI.IDE
{
	public partial class SelectionAdorner : Adorner
	{
		public Point EndPoint
		{
			get; set;
		}

		public Rectangle Rectangle
		{
			get
			{
				return m_rectangle;
			}
		}

		public Point StartPoint
		{
			get; set;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			Point endPoint = EndPoint;
			// An EndPoint of (0,0) is taken as "no drag yet", so the rectangle is not arranged
			// until the drag has moved.
			if (endPoint.X != 0.0 || endPoint.Y != 0.0)
			{
				Rectangle.Arrange(new Rect(StartPoint, EndPoint));
			}
			return finalSize;
		}

		// This Adorner uses separate children for each drawing, rather than overriding OnRender()
		// which is used by many other examples.
		protected override Visual GetVisualChild(int index)
		{
			// Index must be below VisualChildrenCount, which reports m_children.Count.
			return m_children[index];
		}

		public void Update()
		{
			Rect rect1 = new Rect(StartPoint, EndPoint);
			// Sometimes the rect may have 0 size which is normal, so only show the rectangle once it has a visible size.
			if (rect1.Width > 10 && rect1.Height > 10)
			{
				Rectangle.Visibility = Visibility.Visible;
			}
			else
			{
				Rectangle.Visibility = Visibility.Collapsed;
			}

			// Parent is null before the adorner is added to a layer; the rectangle state is still
			// set but no redraw is requested.
			AdornerLayer parent = (AdornerLayer)Parent;
			if (parent != null)
			{
				parent.Update(AdornedElement);
			}
		}

		protected override int VisualChildrenCount
		{
			get
			{
				return m_children.Count;
			}
		}
	}
}
