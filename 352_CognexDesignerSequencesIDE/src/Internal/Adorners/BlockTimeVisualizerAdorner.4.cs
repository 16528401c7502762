/*
 * Shows a block-timing panel as a floating box in the lower-left corner of an adorned element,
 * with a translucent white shaded rectangle behind it. The panel's DataContext is the supplied
 * view model, and the adorner copies its own visibility into that model's IsVisible property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Effect = System.Windows.Media.Effects.Effect;
using DropShadowEffect = System.Windows.Media.Effects.DropShadowEffect;

namespace Cognex.Designer.Sequences.IDE.Internal.Adorners
{
	public class BlockTimeVisualizerAdorner : Adorner
	{
		#region Private Fields

		private readonly Rectangle shade;
		private readonly ContentPresenter contentPresenter;
		//the viewModel that contains data bindable properties of the adorner.
		private readonly BlockTimeVisualizerViewModel visibilityViewModel;
		//the collection in which the UIElements of the adorner are contained
		private readonly VisualCollection visualCollection;

		#endregion Private Fields

		#region Constructor

		public BlockTimeVisualizerAdorner(UIElement element, BlockTimeVisualizerViewModel viewModelBlockTimeVisualizerViewModel)
			: base(element)
		{
			// Owns the shade and presenter as visual children; the VisualChildrenCount and
			// GetVisualChild overrides expose this collection to WPF.
			visualCollection = new VisualCollection(this);
			visibilityViewModel = viewModelBlockTimeVisualizerViewModel;

			var blockTimeVisualizer = new BlockTimeVisualizer();
			blockTimeVisualizer.DataContext = visibilityViewModel;

			contentPresenter = new ContentPresenter
			{
				Content = blockTimeVisualizer
			};

			shade = new Rectangle()
			{
				Stroke = Themes.DarkStyle.ColorConstants.SimpleWhite,
				Fill = Themes.DarkStyle.ColorConstants.SimpleWhite,
				Stretch = Stretch.Fill,
				Effect = new DropShadowEffect()
				{
					Color = ((SolidColorBrush)Themes.DarkStyle.ColorConstants.SimpleWhite).Color,
					BlurRadius = 5,
					Direction = 315,
					Opacity = 0.25,
				},
				Opacity = .75,
			};

			// The shade is added before the presenter so it is child 0 and draws underneath the
			// panel.
			visualCollection.Add(shade);
			visualCollection.Add(contentPresenter);

			// Keeps the view model's IsVisible in step whenever the adorner is shown or hidden.
			IsVisibleChanged += IsVisibleChangedHandler;
		}
		#endregion Constructor

		#region Overrides inherited from Adorner

		protected override int VisualChildrenCount { get { return visualCollection.Count; } }

		protected override Size ArrangeOverride(Size finalSize)
		{
			// Uses the presenter's last measured size, so the shade always covers exactly the
			// panel's area.
			var contentHeight = contentPresenter.ActualHeight;
			var contentWidth = contentPresenter.ActualWidth;
			// Anchors the box 40 units above the bottom edge and 20 in from the left. For example,
			// with a 600-high element and a 100-high panel, top is 600 - 100 - 40 = 460.
			var top = finalSize.Height - contentHeight - 40;
			var contentRect = new Rect(20, top, contentWidth, contentHeight);
			shade.Arrange(contentRect);
			contentPresenter.Arrange(contentRect);
			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			return visualCollection[index];
		}
		#endregion Overrides inherited from Adorner

		#region Private Methods

		private void IsVisibleChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
		{
			visibilityViewModel.IsVisible = (bool)e.NewValue;
		}

		#endregion
	}
}
