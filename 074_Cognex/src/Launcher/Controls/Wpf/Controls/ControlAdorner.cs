/*
 * Shows any content over an adorned element by holding it in a ContentPresenter, which is the
 * adorner's only visual child. The presenter is measured against the full constraint, and the
 * adorner takes either its desired size or, when FillAvailableSpace is set and the constraint is
 * bounded, the whole constraint. Arrange then places the content at the outer corner of the
 * adorned element's margin.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Launcher.Controls.Wpf.Controls  
{
    public class ControlAdorner : Adorner
    {
        private readonly VisualCollection _visuals;
        private readonly ContentPresenter _contentPresenter;

        public object Content
        {
            get { return _contentPresenter.Content; }
            set { _contentPresenter.Content = value; }
        }

        public ControlAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Parenting the collection to the adorner, together with GetVisualChild and
            // VisualChildrenCount, puts the presenter into the visual tree so that it renders and
            // takes hit tests.
            _visuals = new VisualCollection(this);

            _contentPresenter = new ContentPresenter();
            _visuals.Add(_contentPresenter);
        }

        public ControlAdorner(UIElement adornedElement, Visual content)
            : this(adornedElement)
        {
            Content = content;
        }
        /// <summary>
        /// This is read only during measure, and its auto setter does not call InvalidateMeasure,
        /// so a change takes effect at the next layout pass.
        /// </summary>
        public bool FillAvailableSpace { get; set; }

        protected override Size MeasureOverride(Size constraint)
        {
            _contentPresenter.Measure(constraint);

            if (FillAvailableSpace) {
                // An unbounded constraint cannot be filled, so the adorner takes the content's
                // desired size rather than an infinite one.
                if (double.IsInfinity(constraint.Height) || double.IsInfinity(constraint.Width))
                    return _contentPresenter.DesiredSize;
                return constraint;
            }
            return _contentPresenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double offsetX = 0;
            double offsetY = 0;
            var fe = AdornedElement as FrameworkElement;
            if (fe != null)
            {
                // The negative margin moves the content's origin to the outer edge of the margin:
                // with Margin.Left 10 and Margin.Top 5, the content is arranged at (-10, -5).
                offsetX = -fe.Margin.Left;
                offsetY = -fe.Margin.Top;
            }

            _contentPresenter.Arrange(new Rect(offsetX, offsetY, finalSize.Width, finalSize.Height));
            // The size returned is the presenter's RenderSize after arranging, not finalSize.
            return _contentPresenter.RenderSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }

        protected override int VisualChildrenCount
        {
            get { return _visuals.Count; }
        }
    }
}
