/*
 * Hosts content over an adorned element: Content is forwarded to a ContentPresenter, which is
 * measured with the adorner's constraint and arranged against the element's right edge.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.IDE.Controls
{
    [System.Windows.Markup.ContentProperty("Content")]
    public partial class AdornerContentPresenter : Adorner
    {
        VisualCollection visualCollection;
        ContentPresenter presenter;

        public System.Object Content
        {
            get { return this.presenter.Content; }
            set { this.presenter.Content = value; }
        }

        /// <summary>
        /// The visual tree is read from visualCollection, so the presenter is only shown if it is
        /// in that collection.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get 
            {
                return this.visualCollection.Count;
            }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            this.presenter.Measure(constraint);
            return presenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
		{
            // The offset puts the presenter's right edge on the element's right edge; e.g. element
            // width 200 and final width 50 give x = 150, and a wider final size gives a negative
            // x.
            double offset = AdornedElement.RenderSize.Width - finalSize.Width;
			presenter.Arrange(new Rect(offset, 0d, finalSize.Width, finalSize.Height));
			return presenter.RenderSize;
		}

        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return this.visualCollection[index];
        }
    }
}
