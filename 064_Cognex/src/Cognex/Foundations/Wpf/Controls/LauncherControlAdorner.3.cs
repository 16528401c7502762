using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Mvvm;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Foundations.Wpf.Controls
{
    /// <summary>
    /// An adorner that lets a UIElement to be contained inside other element.
    /// </summary>
    public partial class LauncherControlAdorner : Adorner
    {
        /// <summary>
        /// Gets or sets a flag to indicate that the view occupy all the size of the adorner.
        /// </summary>
        /// <remarks>
        /// If not set, the view will use its desired size if possible.
        /// </remarks>
        public bool FillAvailableSpace { get; set; }

        /// <summary>
        /// Measures the adorner by estimating the size for the view it contains.
        /// </summary>
        /// <param name="constraint">The constraint provided by the parent.</param>
        /// <returns>
        /// The <see cref="Size"/> that represents the size for the adorner.
        /// </returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // The child is always measured first so its DesiredSize is valid for the non-filling
            // branch and it is ready for the later Arrange call.
            _child.Measure(constraint);

            if (FillAvailableSpace)
            {
                // An adorner cannot report an infinite size, so filling is only possible under a
                // finite constraint; otherwise it takes the child's desired size rather than
                // returning infinity, which WPF rejects from MeasureOverride.
                if (double.IsInfinity(constraint.Height) || double.IsInfinity(constraint.Width))
                {
                    return _child.DesiredSize;
                }

                return constraint;
            }

            return _child.DesiredSize;
        }

        /// <summary>
        /// Arranges the position of the adorner.
        /// </summary>
        /// <param name="finalSize">The constraint provided by the parent.</param>
        /// <returns>
        /// The <see cref="Size"/> that represents the size for the adorner.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            double left = 0;
            double top = 0;
            // Elements that are not FrameworkElement have no margin, so the child stays at the
            // origin.
            FrameworkElement view = AdornedElement as FrameworkElement;

            if (view != null)
            {
                Thickness margin = view.Margin;

                // Adjust coordinates so WPF arranges the element as its original position.
                left = -margin.Left;
                top = -margin.Top;
            }

            // The child always receives the full final size; when not filling, that size is its
            // own desired size reported by measure.
            _child.Arrange(new Rect(left, top, finalSize.Width, finalSize.Height));
            // Returns the child's rendered size, so the adorner reports the size the child
            // actually took.
            return _child.RenderSize;
        }

        /// <summary>
        /// Implement this method to connect the AdornerDecorator to its child element.
        /// AdornerDecorator calls this method after its VisualParent is initialized.
        /// </summary>
        /// <param name="index">Index of the visual child to retrieve.</param>
        /// <returns>The visual child Visual to be drawn.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// index is either less than 0 or greater than or equal to <see cref="P:System.Collections.ObjectModel.VisualCollection.Count"/>.
        /// </exception>
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <summary>
        /// Gets the number of children for the adorner.
        /// </summary>
        /// <returns>The number of visual children which the AdornerDecorator contains.</returns>
        protected override int VisualChildrenCount
        {
            get
            {
                return _visualChildren.Count;
            }
        }

        /// <summary>
        /// Gets or sets the content being decorated by the current adorner.
        /// </summary>
        /// <value>The content that is being displayed by the adorned element.</value>
        public Object Content
        {
            get
            {
                // Content is held by the child, so the child must exist before this property is
                // used.
                return _child.Content;
            }

            set
            {
                _child.Content = value;
            }
        }
    }
}
