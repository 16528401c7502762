/*
 * Lets a ulong source drive a decimal-valued control. Decimal holds every ulong value exactly, so
 * Convert falls back to zero only on input that Convert.ToDecimal rejects.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
	internal class ULongToDecimalConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				return (object) System.Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
				return (object) Decimal.Zero;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				return (object) System.Convert.ToUInt64(value, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
				// An out-of-range value such as -1 becomes 0UL rather than an error.
				return (object) 0UL;
			}
		}
	}
}
