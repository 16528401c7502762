/*
 * Lets a ushort source drive an int-valued control, widening in Convert and narrowing in
 * ConvertBack, both using the invariant culture.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
	public class UShortToIntConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				return (object) System.Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
				return (object) 0;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				return (object) System.Convert.ToUInt16(value, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch
			{
				// Narrowing failures return zero, so 65536 or -5 write 0 back to the source.
				return (object) (ushort) 0;
			}
		}
	}
}
