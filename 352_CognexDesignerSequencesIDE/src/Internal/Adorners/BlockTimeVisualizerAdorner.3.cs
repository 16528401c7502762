/*
 * Places a background and a content presenter in one shared rectangle near the bottom-left of the
 * adorned area, serves the visuals collection as the adorner's visual children, and copies
 * visibility changes into the view model.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
    public partial class BlockTimeVisualizerAdorner: Adorner
    {
        protected override int VisualChildrenCount => visuals.Count;

        protected override Size ArrangeOverride(Size finalSize)
        {
            var mainElementHeight = this.contentPresenter.ActualHeight;
            var mainElementWidth = this.contentPresenter.ActualWidth;

            // The content's bottom edge sits 40 units above the bottom of the final size; e.g. a
            // height of 500 with content 100 high gives startY = 500 - 100 - 40 = 360.
            var startY = finalSize.Height - mainElementHeight - 40;
            double startX = 20;

            var rect = new Rect(startX, startY, mainElementWidth, mainElementHeight);

            // The background gets the same rectangle as the content, so it matches the content's
            // size exactly.
            this.background.Arrange(rect);

            this.contentPresenter.Arrange(rect);

            return finalSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return (Visual)visuals[index];
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.viewModel.IsVisible = (bool)e.NewValue;
        }
    }
}
