/*
 * Copies a MultiSelector's selection into SelectedItems after each SelectionChanged. SelectedItems
 * binds two-way by default, so a bound source receives the control's selected items, while setting
 * the property does not change the selection.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Cognex.InSight.Controls.Wpf.Utilities
{
	public class BindableSelectedItemsBehavior : Behavior<MultiSelector>
	{
		public static readonly DependencyProperty SelectedItemsProperty =
			DependencyProperty.RegisterAttached("SelectedItems", typeof(IList), typeof(BindableSelectedItemsBehavior),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		protected override void OnAttached()
		{
			AssociatedObject.SelectionChanged += AssociatedObject_SelectionChanged;

			base.OnAttached();
		}

		protected override void OnDetaching()
		{
			AssociatedObject.SelectionChanged -= AssociatedObject_SelectionChanged;

			base.OnDetaching();
		}

		private void AssociatedObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var selector = sender as MultiSelector;

			// When the sender is not a MultiSelector or has no list, an empty ArrayList is stored,
			// so a bound consumer gets a list rather than null.
			SelectedItems = selector?.SelectedItems ?? (new ArrayList());
		}

		public IList SelectedItems
		{
			get => (IList)GetValue(SelectedItemsProperty);
			set => SetValue(SelectedItemsProperty, value);
		}
	}
}
