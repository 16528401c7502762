namespace Cognex.Designer.IDE.Controls
{
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Markup;
    using System.Windows.Media;

    /// <summary>
    /// Presents a provided framework element as an <see cref="Adorner"/>.
    /// </summary>
    [ContentProperty("Content")]
    public partial class AdornerContentPresenter : Adorner
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdornerContentPresenter"/> class.
        /// </summary>
        /// <param name="adornedElement">The element to be adorned.</param>
        /// <param name="content">The element providing the adorner content.</param>
        public AdornerContentPresenter(UIElement adornedElement, Visual content)
            : this(adornedElement)
        {
            // Setting Content hands the visual to the inner presenter, so the adorner itself never
            // holds the visual directly.
            this.Content = content;
        }

        /// <summary>
        /// Gets or sets the element providing the adorner content.
        /// </summary>
        public object Content
        {
            get
            {
                return this.contentPresenter.Content;
            }

            set
            {
                this.contentPresenter.Content = value;
            }
        }

        /// <summary>
        /// WPF only walks and renders the children reported here, so the count must match what
        /// GetVisualChild can index.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return this.visualChildren.Count;
            }
        }

        /// <summary>
        /// The adorner takes exactly the size its content wants, without adding margins of its own.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            this.contentPresenter.Measure(constraint);
            return this.contentPresenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Right-aligns the content over the adorned element, e.g. a 600 wide element and 200
            // wide content gives x = 400; x goes negative when the content is wider.
            var x = this.AdornedElement.RenderSize.Width - finalSize.Width;
            this.contentPresenter.Arrange(new Rect(x, 0, finalSize.Width, finalSize.Height));
            return this.contentPresenter.RenderSize;
        }

        /// <summary>
        /// Index must be below VisualChildrenCount; out-of-range values throw from the list
        /// indexer.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return this.visualChildren[index];
        }
    }
}
