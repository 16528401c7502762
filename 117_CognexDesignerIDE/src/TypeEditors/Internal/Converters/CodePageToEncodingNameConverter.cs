/*
 * Shows the display name of the encoding for an int code page, in one direction only. ConvertBack
 * throws NotSupportedException, and the unboxing cast in Convert needs a boxed int.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
	public class CodePageToEncodingNameConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (object) Encoding.GetEncoding((int) value).EncodingName;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException(nameof (ConvertBack));
	}
}
