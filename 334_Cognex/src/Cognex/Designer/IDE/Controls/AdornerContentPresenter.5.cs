using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Markup;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// Adorner class to show content on given adornedElement.
    /// </summary>
    [ContentProperty("Content")]
    public partial class AdornerContentPresenter : Adorner
    {
        /// <summary>
        /// AdornerContentPresenter constructor.
        /// </summary>
        /// <param name="adornedElement">Element to wrap the adorner on.</param>
        /// <param name="content">Content of the adorner.</param>
        public AdornerContentPresenter(UIElement adornedElement, Visual content) :
            this(adornedElement)
        {
            // Delegates to the constructor that takes only the adorned element, so the presenter
            // exists before its content is set.
            this.Content = content;
        }

        /// <summary>
        /// Content of the adorner.
        /// </summary>
        public object Content
        {
            get
            {
                // The adorner holds no content of its own; both accessors go through the inner
                // presenter.
                return this.presenter.Content;
            }
            set
            {
                this.presenter.Content = value;
            }
        }

        /// <summary>
        /// Returns the number of visual child elements for this element.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                // The count comes from the visuals collection rather than a fixed one, and it must
                // agree with the indexes accepted by GetVisualChild.
                return visuals.Count;
            }
        }

        /// <summary>
        /// When overridden in a derived class, implements layout behavior
        /// for a Decorator class.
        /// </summary>
        /// <param name="constraint">The (layout) space available for the element.</param>
        /// <returns>The element's desired size.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // The adorner asks for exactly the space its presenter wants, so the overlay sizes to
            // its content.
            this.presenter.Measure(constraint);
            return this.presenter.DesiredSize;
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines
        /// a size for a FrameworkElement  derived class.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object
        /// should use to arrange itself and its children.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Right-aligns the presenter with the adorned element: with an element 800 wide and a
            // final width 300, left is 500. Without an adorned element it sits at 0.
            double left = this.AdornedElement == null ? 0d : this.AdornedElement.RenderSize.Width - finalSize.Width;

            // Always placed at the top edge; only the horizontal offset depends on the adorned
            // element.
            this.presenter.Arrange(new Rect(left, 0, finalSize.Width, finalSize.Height));
            return this.presenter.RenderSize;
        }

        /// <summary>
        /// Overrides System.Windows.Media.Visual.GetVisualChild(System.Int32), and
        /// returns a child at the specified index from a collection of child elements.
        /// </summary>
        /// <param name="index">The zero-based index of the requested
        /// child element in the collection.</param>
        /// <returns>The requested child element.</returns>
        protected override Visual GetVisualChild(int index)
        {
            // Any index outside 0 to VisualChildrenCount - 1 throws from the collection indexer.
            return this.visuals[index];
        }
    }
}
