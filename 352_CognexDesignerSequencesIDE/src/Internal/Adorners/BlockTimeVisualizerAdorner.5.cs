/*
 * Lays out the adorner and exposes its visual tree from the shared child list. The background and
 * container elements get the same rectangle near the bottom, and visibility changes of the adorned
 * child go to the view model.
 */
using Cognex.Designer.Sequences.ViewModels;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
	public partial class BlockTimeVisualizerAdorner : Adorner
	{
		protected override int VisualChildrenCount
		{
			get
			{
				return this._children.Count;
			}
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			double actualHeight = this._containerElement.ActualHeight;
			double actualWidth = this._containerElement.ActualWidth;
			int num = 20;
			// The top edge leaves 40 units below the container. For example, a height of 500 with
			// a container 100 high gives 360.
			double num2 = finalSize.Height - actualHeight - 40.0;
			Rect rect = new Rect((double)num, num2, actualWidth, actualHeight);
			this._backgroundElement.Arrange(rect);
			this._containerElement.Arrange(rect);
			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			return this._children[index];
		}

		private void OnAdornedChildVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The cast assumes the changed property holds a bool.
			this._viewModel.IsVisible = (bool)e.NewValue;
		}
	}
}
