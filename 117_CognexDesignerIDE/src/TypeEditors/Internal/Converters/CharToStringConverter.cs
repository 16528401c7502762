/*
 * Binds a char to a string and back. Convert uses ToString, while ConvertBack keeps only the first
 * character, so "ab" becomes 'a', and empty or null input gives null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
	[ValueConversion(typeof(char), typeof(string))]
	public class CharToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value?.ToString();

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return null;
			var s = value.ToString();
			return !string.IsNullOrEmpty(s) ? s[0] : (object) null;
		}
	}
}
