using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Cognex.Launcher.Controls.Wpf.Common;

namespace Cognex.Launcher.Controls.Wpf.Controls
{
    /// <summary>
    /// Adorner that hosts arbitrary content over the control being adorned.
    /// </summary>
    public partial class LauncherControlAdorner : Adorner
    {
        private readonly VisualCollection visualChildren;

        private readonly ContentPresenter contentPresenter;
        
        /// <summary>
        /// Gets and sets a flag informing whether the control enlarges itself
        /// beyond the desired size of the control being adorned or not.
        /// </summary>
        public bool FillAvailableSpace { get; set; }

        /// <summary>
        /// Measures each item indicating a preferred requested size for itself.
        /// </summary>
        /// <param name="constraint">
        /// may be an upper limit that the item must not exceed. If the item violates the constraint
        /// then it is the parent’s responsibility to address the conflict.
        /// </param>
        /// <returns>
        /// The size that this element determines it needs during layout, based on its calculations
        /// of child element sizes.
        /// </returns>
        protected override Size MeasureOverride(Size constraint)
        {
            contentPresenter.Measure(constraint);
            // When not filling, the adorner takes exactly the content's desired size.
            if (!FillAvailableSpace)
            {
                return contentPresenter.DesiredSize;
            }

            // An infinite constraint cannot be returned as a desired size, so filling only applies
            // when both dimensions are bounded; otherwise the adorner takes the content's desired size.
            if (!double.IsInfinity(constraint.Height) && !double.IsInfinity(constraint.Width))
            {
                return constraint;
            }
            return contentPresenter.DesiredSize;
        }

        /// <summary>
        /// Positions child elements and determines a size for itself.
        /// </summary>
        /// <param name="finalSize">
        /// The values for its width and height may be larger than the width and height values of Size
        /// returned from a previous call to System.Windows.UIElement.MeasureCore(System.Windows.Size).
        /// This is necessary in cases where the layout system must stretch the element.
        /// </param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            var offsetX = 0.0;
            var offsetY = 0.0;

            if (AdornedElement is FrameworkElement element)
            {
                var margin = element.Margin;
                // The adorner is laid out inside the adorned element's margin; shifting by the
                // negative margin aligns the content with the element's outer edge, e.g. a left
                // margin of 8 gives an X offset of -8.
                offsetX = -margin.Left;
                offsetY = -margin.Top;
            }
            
            contentPresenter.Arrange(new Rect(offsetX, offsetY, finalSize.Width, finalSize.Height));
            // Returns the size the content actually rendered at, not finalSize.
            return contentPresenter.RenderSize;
        }

        /// <summary>
        /// Overrides <see cref="M:System.Windows.Media.Visual.GetVisualChild(System.Int32)" />, and returns a
        /// child at the specified index from a collection of child elements.
        /// </summary>
        /// <param name="index">The zero-based index of the requested child element in the collection.</param>
        /// <returns>
        /// The requested child element. This should not return null; if the provided index is out
        /// of range, an exception is thrown.
        /// </returns>
        protected override Visual GetVisualChild(int index)
        {
            // Indices follow visualChildren; VisualChildrenCount must report the same collection's
            // count.
            return visualChildren[index];
        }

        /// <summary>
        /// Gets the number of visual child elements within this element.
        /// </summary>
        /// <returns>
        /// The number of visual child elements for this element.
        /// </returns>
        protected override int VisualChildrenCount => visualChildren.Count;

        public object Content
        {
            get => contentPresenter.Content;
            set => contentPresenter.Content = value;
        }
    }
}
