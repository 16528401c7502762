/*
 * Draws a gray selection rectangle over an adorned element, spanning two points the caller sets.
 * The caller assigns StartPoint and EndPoint, then calls Update. Update shows the rectangle only
 * when both sides exceed 10 and asks the adorner layer to lay out again, which runs
 * ArrangeOverride to place the rectangle. The single rectangle is held in a visual collection that
 * WPF reads through VisualChildrenCount and GetVisualChild.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners
{
    internal class SelectionAdorner : Adorner
    {
        private readonly VisualCollection _visualChildren;

        public SelectionAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Parenting the collection to this adorner makes the rectangle a visual child, so it
            // gets rendered and arranged.
            _visualChildren = new VisualCollection(this);
            // Hit testing is off so mouse input passes through to the element underneath while
            // dragging. The rectangle starts hidden until Update sees a large enough drag.
            Rectangle = new Rectangle
            {
                Stroke = Brushes.Gray,
                IsHitTestVisible = false,
                Visibility = Visibility.Hidden
            };
            _visualChildren.Add(Rectangle);
        }

        public Point EndPoint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        public Point StartPoint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        public Rectangle Rectangle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update()
        {
            // Rect normalizes the two corners, so a drag in any direction gives positive sizes.
            // For example, start (50,50) and end (45,80) give width 5 and height 30, so the
            // rectangle stays hidden.
            Rect visibleRect = new Rect(StartPoint, EndPoint);
            if (visibleRect.Height > 10 && visibleRect.Width > 10)
            {
                Rectangle.Visibility = Visibility.Visible;
            }
            else
            {
                Rectangle.Visibility = Visibility.Hidden;
            }
            // Parent is null until the adorner is added to a layer, so the layer update is skipped
            // then.
            AdornerLayer adornerLayer = (AdornerLayer)Parent;
            if (adornerLayer != null)
            {
                adornerLayer.Update(AdornedElement);
            }
        }

        protected override int VisualChildrenCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _visualChildren.Count; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override Size ArrangeOverride(Size finalSize)
        {
            // An end point at the origin, which is the default, leaves the rectangle in its last
            // arrangement.
            if (EndPoint.Y == 0.0 && EndPoint.X == 0.0)
            {
                return finalSize;
            }
            Rectangle.Arrange(new Rect(StartPoint, EndPoint));
            return finalSize;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override Visual GetVisualChild(int index)
        {
            // The collection holds only the rectangle, so index 0 is the only valid index.
            return _visualChildren[index];
        }
    }
}
