/*
 * Draws a rubber band rectangle between a start and an end point over the adorned element. Callers
 * set both points, then call Update, which sets the rectangle's visibility and asks the parent
 * adorner layer to refresh so that WPF calls ArrangeOverride to place the rectangle.
 */
using System.Windows;
using System.Runtime.CompilerServices;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
	/// <summary>
	/// Needed for rubber band selection
	/// </summary>
	internal partial class SelectionAdorner : Adorner
	{
		private Point endPoint;
		private Point startPoint;

		private VisualCollection visualChildren;


		public Point EndPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return endPoint;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                endPoint = value;
			}
		}

		public Point StartPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return startPoint;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                startPoint = value;
			}
		}

        private Rectangle rectangle;

		public Rectangle Rectangle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return rectangle;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Update()
		{
            // Rect orders the corners, so a drag in any direction works: start (50,50) and end
            // (20,80) give a 30 by 30 rectangle at (20,50).
            Rect rect = new Rect(this.StartPoint, this.EndPoint);
            // Both sides must exceed 10 units, so a small drag such as a click stays hidden.
            if (rect.Width > 10.0 && rect.Height > 10.0)
            {
                this.rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                this.rectangle.Visibility = Visibility.Hidden;
            }

            AdornerLayer parentAdornerLayer = (AdornerLayer)this.Parent;
            // Parent is null until the adorner is added to a layer, and no refresh is requested
            // before then.
            if (parentAdornerLayer != null)
            {
                parentAdornerLayer.Update((UIElement)base.AdornedElement);
            }
        }

        protected override int VisualChildrenCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.visualChildren.Count;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override Size ArrangeOverride(Size finalSize)
		{
			// An end point at the origin counts as not set, and the rectangle is left unarranged.
			if (this.endPoint.X != 0.0 || this.endPoint.Y != 0.0)
			{
				this.rectangle.Arrange(new Rect(this.StartPoint, this.EndPoint));
			}
			return finalSize;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Visual GetVisualChild(int index)
		{
            // WPF passes indices below VisualChildrenCount.
            return (Visual)this.visualChildren[index];
		}
	}
}
