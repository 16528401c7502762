/*
 * An adorner that shows any content over its element by hosting a ContentPresenter as its visual
 * child, and that sizes itself to what the presenter asks for.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Controls;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    public class ContentPresenterAdorner : Adorner
    {
        public ContentPresenterAdorner(UIElement adorned) : base(adorned)
        {
            _contentPresenter = new ContentPresenter();
            // The visual collection makes the presenter a child of this adorner, so it is
            // rendered; hit testing is on, so the content can receive input.
            _visualCollection = new VisualCollection(this);
            _visualCollection.Add(_contentPresenter);
            IsHitTestVisible = true;
        }
        public Object Content
        {
            get{return _contentPresenter.Content;}
            set{_contentPresenter.Content=value;}
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _contentPresenter.Measure(constraint);
            return _contentPresenter.DesiredSize;
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The presenter fills the whole final size starting at the origin, and its render size
            // is then reported as the adorner's size.
            _contentPresenter.Arrange(new Rect(finalSize));
            return _contentPresenter.RenderSize;
        }
        protected override int VisualChildrenCount
        {get{return _visualCollection.Count;}}
        protected override Visual GetVisualChild(int index)
        {return _contentPresenter;}

        private readonly ContentPresenter _contentPresenter;
        private readonly VisualCollection _visualCollection;
    }
}
