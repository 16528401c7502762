/*
 * Converts a bound value by looking it up in a key/value table declared in XAML. A null input is
 * looked up under a special null key. An unmatched value falls back to a special default key, and
 * if neither is found the binding gets UnsetValue. ConvertBack always returns UnsetValue, so the
 * mapping works one way only.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Launcher.Controls.Wpf.Xaml
{
	public class LookupTableConverter : Freezable, IValueConverter
	{
		private IDictionary _values;

		public LookupTableConverter()
		{
			Values = new Hashtable();
		}

		public IDictionary Values
		{
			get => _values;
			set => _values = value;
		}

		public IDictionary ObjectValues
		{
			get => Values;
			// Setting copies the given entries into a new Hashtable, while getting returns the
			// same table as Values.
			set => Values = ToHashtable(value);
		}

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				value = LookupSpecialValues.Null;
			}

			if (ObjectValues == null)
			{
				throw new ArgumentNullException("Values", "Values must not be null.");
			}

			object item = Lookup(value);
			// A key mapped to null counts as no match. For example, with {"A":"Red",
			// Default:"Gray"}, "A" gives Red and "B" gives Gray.
			if (item != null)
			{
				return item;
			}

			item = Lookup(LookupSpecialValues.Default);
			if (item != null)
			{
				return item;
			}

			return DependencyProperty.UnsetValue;
		}

		private object Lookup(object key)
		{
			// The key is checked with Contains before it is read.
			if (!ObjectValues.Contains(key))
			{
				return null;
			}
			return ObjectValues[key];
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return DependencyProperty.UnsetValue;
		}

		protected override Freezable CreateInstanceCore()
		{
			// Freezable asks for this instance when it clones the converter.
			return new LookupTableConverter();
		}

		private static Hashtable ToHashtable(IDictionary d)
		{
			Hashtable hashtable = new Hashtable(d.Count);
			foreach (DictionaryEntry dictionaryEntry in d)
			{
				hashtable[dictionaryEntry.Key] = dictionaryEntry.Value;
			}
			return hashtable;
		}
	}
}
