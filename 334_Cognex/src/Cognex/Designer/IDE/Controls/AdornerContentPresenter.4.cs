/*
 * Shows any content object on an adorner layer over another element, keeping it pinned to the
 * adorned element's right edge. The Content property reads and writes an inner presenter.
 * Measuring asks that presenter for its desired size, and arranging places it at a horizontal
 * offset worked out from both widths. The children reported to WPF come from the visuals
 * collection.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;

// ReSharper disable CheckNamespace
namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// This class is used to place a content into any arbitrary place.
    /// </summary>
    [ContentProperty("Content")]
    public partial class AdornerContentPresenter : Adorner
    {
        /// <summary>
        /// Content is assigned only after the chained constructor has run, because the setter
        /// writes through presenter.
        /// </summary>
        public AdornerContentPresenter(UIElement adornedElement, Visual content)
            : this(adornedElement)
        {
            Content = content;
        }

        public object Content
        {
            get => presenter.Content;
            set => presenter.Content = value;
        }

        protected override int VisualChildrenCount => visuals.Count;


        /// <summary>
        /// The adorner wants exactly the size the presenter wants, with no padding of its own.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            presenter.Measure(constraint);
            return presenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var adornedSize = AdornedElement.RenderSize;
            // Right-aligns the content: adorned width 200 and final width 50 give offsetX 150, so
            // the presenter spans x 150 to 200. If the content is wider than the adorned element,
            // the offset goes negative and the content extends to the left.
            var offsetX = adornedSize.Width - finalSize.Width;

            presenter.Arrange(new Rect(offsetX, 0, finalSize.Width, finalSize.Height));

            return presenter.RenderSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return visuals[index];
        }
    }
}
