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
        /// The content is assigned after the base constructor has set up the hosting child.
        /// </summary>
        public AdornerContentPresenter(UIElement adornedElement, Visual content)
            : this(adornedElement)
        {
            Content = content;
        }

        public object Content
        {
            get => a5dc6b7kv8.Content;
            set => a5dc6b7kv8.Content = value;
        }

        /// <summary>
        /// Reports the hosted children collection so WPF renders and hit-tests the content.
        /// </summary>
        protected override int VisualChildrenCount => WELcROnapI.Count;


        protected override Size MeasureOverride(Size constraint)
        {
            a5dc6b7kv8.Measure(constraint);
            return a5dc6b7kv8.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            var adornedSize = AdornedElement.RenderSize;
            // Aligns the content to the right edge of the adorned element; a wider content gets a
            // negative offset and extends left.
            var offsetX = adornedSize.Width - finalSize.Width;

            a5dc6b7kv8.Arrange(new Rect(offsetX, 0, finalSize.Width, finalSize.Height));

            // Returns the content's rendered size rather than finalSize.
            return a5dc6b7kv8.RenderSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return WELcROnapI[index];
        }
    }
}
