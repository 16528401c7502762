/*
 * Adorner that shows arbitrary content over an element through a single ContentPresenter child.
 * Content is forwarded to the presenter, and measure and arrange pass straight through to it.
 */
namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;

    public class ContentPresenterAdorner : Adorner
    {
        #region Fields

        private readonly ContentPresenter _contentPresenter;

        private readonly VisualCollection _visualCollection;

        #endregion

        #region Constructors

        public ContentPresenterAdorner(UIElement adorned)
            : base(adorned)
        {
            _contentPresenter = new ContentPresenter();
            // The VisualCollection parented to this adorner makes the presenter a visual child;
            // together with the two overrides below, it is how WPF finds that child.
            _visualCollection = new VisualCollection(this);
            _visualCollection.Add(_contentPresenter);

            // Lets the content take mouse input instead of being skipped by hit testing.
            IsHitTestVisible = true;
        }

        #endregion

        #region Public PropertiesAndFields

        public object Content
        {
            get { return _contentPresenter.Content; }
            set { _contentPresenter.Content = value; }
        }

        #endregion

        #region Protected Overrides

        protected override Size MeasureOverride(Size constraint)
        {
            _contentPresenter.Measure(constraint);

            return _contentPresenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _contentPresenter.Arrange(new Rect(finalSize));

            return _contentPresenter.RenderSize;
        }

        protected override int VisualChildrenCount
        {
            get { return _visualCollection.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            // The collection only ever holds the presenter, so it is returned for the one valid
            // index, 0.
            return _contentPresenter;
        }

        #endregion
    }
}
