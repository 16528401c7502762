using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Foundations.Wpf.Controls
{
    /// <summary>
    /// Represents a visual adornment wrapping a single UI element.
    /// </summary>
    public partial class LauncherControlAdorner : Adorner
    {
        /// <summary>
        /// Gets or sets whether the adorning control takes the full layout space of the adorned control.
        /// </summary>
        public bool FillAvailableSpace { get; set; }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            // The presenter is measured first in both modes, so its desired size is current when
            // sizing to content.
            _contentPresenter.Measure(constraint);

            if (!FillAvailableSpace) return _contentPresenter.DesiredSize;

            // Under an infinite constraint there is no finite space to fill, so the content's
            // desired size is reported instead of the constraint.
            if (double.IsInfinity(constraint.Height) || double.IsInfinity(constraint.Width)) return _contentPresenter.DesiredSize;

            return constraint;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            double x = 0;
            double y = 0;

            if (AdornedElement is FrameworkElement adornedElement)
            {
                Thickness margin = adornedElement.Margin;

                // Offsetting by the negative margin places the content at the adorned element's
                // outer edge rather than inside its margin; only the left and top margins shift
                // it.
                x = -margin.Left;
                y = -margin.Top;
            }

            _contentPresenter.Arrange(new Rect(x, y, finalSize.Width, finalSize.Height));

            // The presenter's render size is reported, which matches the arranged width and
            // height.
            return _contentPresenter.RenderSize;
        }

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index) => _visualChildren[index];

        /// <inheritdoc />
        protected override int VisualChildrenCount => _visualChildren.Count;

        /// <summary>
        /// Gets or sets the adorner content.
        /// </summary>
        public object Content
        {
            get { return _contentPresenter.Content; }
            set { _contentPresenter.Content = value; }
        }
    }
}
