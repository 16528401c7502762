/*
 * Hosts content in an adorner through a content presenter, with Content passed straight through to
 * it. Measuring either sizes the adorner to the content or claims the whole finite space offered,
 * depending on FillAvailableSpace. Arranging shifts the content by the adorned element's margin,
 * and the visual child overrides expose the _children collection to WPF.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Foundations.Wpf.Controls
{
    public partial class LauncherControlAdorner : Adorner
    {
        public bool FillAvailableSpace
        {
            get => _fillAvailableSpace;
            set => _fillAvailableSpace = value;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _contentPresenter.Measure(constraint);

            // When not filling, the adorner takes only the content's desired size.
            if (!FillAvailableSpace)
            {
                return _contentPresenter.DesiredSize;
            }

            // A size cannot be infinite, so an unbounded offer in either direction yields the
            // content's desired size instead of the constraint.
            if (double.IsInfinity(constraint.Height) || double.IsInfinity(constraint.Width))
            {
                return _contentPresenter.DesiredSize;
            }

            return constraint;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double left = 0;
            double top = 0;
            FrameworkElement fe = AdornedElement as FrameworkElement;
            if (fe != null)
            {
                var margin = fe.Margin;
                // Negating the margin moves the content outward: a margin of Left 8, Top 4
                // arranges it at (-8, -4).
                left = -margin.Left;
                top = -margin.Top;
            }

            _contentPresenter.Arrange(new Rect(left, top, finalSize.Width, finalSize.Height));
            // The presenter's RenderSize is returned rather than finalSize.
            return _contentPresenter.RenderSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return (Visual)_children[index];
        }

        /// <summary>
        /// Must agree with the indexes GetVisualChild accepts.
        /// </summary>
        protected override int VisualChildrenCount => _children.Count;

        public object Content
        {
            get => _contentPresenter.Content;
            set => _contentPresenter.Content = value;
        }
    }
}
