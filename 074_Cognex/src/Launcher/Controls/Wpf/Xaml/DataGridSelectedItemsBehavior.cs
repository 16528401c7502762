/*
 * Copies a DataGrid's selected items into the bound SelectedItems list each time the selection
 * changes. The handler is attached and removed together with the behavior.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Cognex.Launcher.Controls.Wpf.Xaml
{
	public class DataGridSelectedItemsBehavior : Behavior<DataGrid>
	{
		public static readonly DependencyProperty SelectedItemsProperty;

		static DataGridSelectedItemsBehavior()
		{
			// No change callback is registered, so binding a new list does not fill it with the
			// current selection; it is filled on the next SelectionChanged.
			SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(IList), typeof(DataGridSelectedItemsBehavior), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
		}

		public IList SelectedItems
		{
			get => (IList)GetValue(SelectedItemsProperty);
			set => SetValue(SelectedItemsProperty, value);
		}

		protected override void OnAttached()
		{
			base.AssociatedObject.SelectionChanged += SelectionChanged;
		}

		protected override void OnDetaching()
		{
			base.AssociatedObject.SelectionChanged -= SelectionChanged;
		}

		private void SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// With no list bound, selection changes are ignored.
			if (SelectedItems == null)
			{
				return;
			}

			// The list is cleared and refilled from the grid's full selection rather than patched
			// from the event's added and removed items, so it always ends up matching the grid.
			SelectedItems.Clear();
			foreach (object current in base.AssociatedObject.SelectedItems)
			{
				SelectedItems.Add(current);
			}
		}
	}
}
