/*
 * Places a text label beside arbitrary content in a two-column grid that is built in code. The
 * constructor sets that grid as Content, and its label and presenter bind back to Label and Item,
 * so later changes to either property update the display; XAML child content goes to Item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace Cognex.Launcher.Controls.Wpf.Controls
{
	[ContentProperty("Item")]
    public class HorizontallyLabelledItem : UserControl
    {
		public static readonly DependencyProperty ItemProperty = DependencyProperty.Register(
			"Item",
			typeof(Object),
			typeof(HorizontallyLabelledItem),
			new PropertyMetadata(null)
		);
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
			"Label",
			typeof(string),
			typeof(HorizontallyLabelledItem),
			new PropertyMetadata(null)
		);

		public object Item
		{
			get { return GetValue(ItemProperty); }
			set { SetValue(ItemProperty, value); }
		}
		public string Label
		{
			get { return (string)GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}

		public HorizontallyLabelledItem()
		{
			// Content is taken by the grid, so child content belongs in Item; setting Content
			// directly would drop the label.
			this.Content = this.CreateContent();
		}

		private Grid CreateContent()
		{
			Grid grid = new Grid();
			// The shared size group gives labels in sibling instances one common width when an
			// ancestor sets Grid.IsSharedSizeScope.
			grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto, SharedSizeGroup = "foo"});
			grid.ColumnDefinitions.Add(new ColumnDefinition());

			Label label = new Label { Margin = new Thickness(0, 0, 3, 0) };
			Grid.SetRow(label, 0);
			Grid.SetColumn(label, 0);
			// Source = this binds to this control's property rather than to the inherited
			// DataContext.
			label.SetBinding(ContentControl.ContentProperty, new Binding("Label") { Source = this });

			ContentPresenter presenter = new ContentPresenter { VerticalAlignment = VerticalAlignment.Center };
			Grid.SetRow(presenter, 0);
			Grid.SetColumn(presenter, 1);
			presenter.SetBinding(ContentPresenter.ContentProperty, new Binding("Item") { Source = this });

			grid.Children.Add(label);
			grid.Children.Add(presenter);

			return grid;
		}
	}
}
