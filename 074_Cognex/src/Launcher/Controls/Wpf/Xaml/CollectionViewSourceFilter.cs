/*
 * Filters a CollectionViewSource by the text of the attached TextBox. An item stays visible when
 * any listed property, read by reflection on the item's runtime type, has a string form containing
 * that text under ComparisonMode.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;

namespace Cognex.Launcher.Controls.Wpf.Xaml
{
	public class CollectionViewSourceFilter : Behavior<TextBox>
	{
		private string[] _properties;

		public CollectionViewSourceFilter()
		{
			// The default match is culture-invariant and ignores case, so "ab" matches "CAB".
			ComparisonMode = StringComparison.InvariantCultureIgnoreCase;
		}

		public CollectionViewSource CollectionViewSource { get; set; }

		public string Properties { get; set; }

		public StringComparison ComparisonMode { get; set; }

		private void Refresh()
		{
			CollectionViewSource.View.Refresh();
		}

		private void OnFilter(object sender, FilterEventArgs e)
		{
			object item = e.Item;
			Type itemType = item.GetType();
			// Missing properties and null values are dropped. Empty text matches any remaining
			// value, since IndexOf("") is 0. An item left with no values is hidden.
			e.Accepted = _properties
				.Select(propertyName =>
				{
					PropertyInfo property = itemType.GetProperty(propertyName);
					if (property == null)
					{
						return null;
					}
					return property.GetValue(item)?.ToString();
				})
				.Where(value => value != null)
				.Any(value => value.IndexOf(AssociatedObject.Text, ComparisonMode) != -1);
		}

		private void OnTextChanged(TextChangedEventArgs e)
		{
			// Refreshing the view runs OnFilter again for every item against the current text.
			Refresh();
		}
	}
}
