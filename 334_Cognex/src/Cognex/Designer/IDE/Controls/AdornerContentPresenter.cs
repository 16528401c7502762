/*
 * Wraps arbitrary content in an adorner container and keeps that container flush with the right
 * edge of the adorned element. Content reads and writes straight through to the container,
 * measuring returns the container's desired size, and arranging shifts it horizontally. The visual
 * children are served from adornedVisuals.
 */
using VisualStateContracts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Markup;

namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// Container for adorner content, keeps it aligned to the right edge of the adorned element
    /// </summary>
    [ContentProperty("Content")]
    public partial class AdornerContentPresenter : Adorner
    {
        public object Content
        {
            get
            {
                return this.adornerContainer.Content;
            }
            set
            {
                this.adornerContainer.Content = value;
            }
        }

        protected override int VisualChildrenCount => this.adornedVisuals.Count;

        protected override Size MeasureOverride(Size constraint)
        {
            this.adornerContainer.Measure(constraint);
            return this.adornerContainer.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            Size adornedRenderSize = this.AdornedElement.RenderSize;
            // Example: an adorned width of 400 and a final width of 150 give x = 250, so the
            // container spans 250 to 400. An adorner wider than the element gets a negative x and
            // extends to the left.
            double adornerX = adornedRenderSize.Width - finalSize.Width;
            this.adornerContainer.Arrange(new Rect(adornerX, 0, finalSize.Width, finalSize.Height));
            return this.adornerContainer.RenderSize;
        }

        protected override Visual GetVisualChild(int index)
        {
            return this.adornedVisuals[index];
        }
    }
}
