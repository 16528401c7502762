/*
 * Lets a uint source drive a long-valued control: Convert widens the value and ConvertBack narrows
 * it to uint, both using the invariant culture.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
	internal class UIntToLongConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				return (object) System.Convert.ToInt64(value, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
				return (object) 0L;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				return (object) System.Convert.ToUInt32(value, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
				// A failed narrowing yields zero instead of an error, so -1 and 4294967296 both
				// come back as 0U.
				return (object) 0U;
			}
		}
	}
}
