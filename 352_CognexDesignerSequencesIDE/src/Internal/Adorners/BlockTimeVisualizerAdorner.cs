/*
 * Lays out a block-time panel and its shadow in the same rectangle near the adorner's lower-left
 * corner, serves them as visual children, and passes a visibility flag on to another adorner.
 */
using Cognex.Designer.Sequences.IDE.UI.ViewModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
	public partial class BlockTimeVisualizerAdorner : Adorner
	{
		protected override int VisualChildrenCount
		{
			get { return _children.Count; }
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			double blockTimeAreaWidth = blockTimeArea.ActualWidth;
			double blockTimeAreaHeight = blockTimeArea.ActualHeight;

			// With a final height of 500 and a panel 100 high, the panel's top sits at 360, which
			// leaves 40 below it.
			double yOffset = finalSize.Height - blockTimeAreaHeight - 40;

			double xOffset = 20;

			var rect = new Rect(xOffset, yOffset, blockTimeAreaWidth, blockTimeAreaHeight);
			
			blockTimeShadow.Arrange(rect);
			blockTimeArea.Arrange(rect);

			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			return _children[index];
		}


		void OnIsShadowMarkerAdornerVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			visualizerAdorner.IsVisible = (bool)e.NewValue;
		}
	}
}
