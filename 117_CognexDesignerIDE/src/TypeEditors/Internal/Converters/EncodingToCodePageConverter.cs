/*
 * Exposes an Encoding as its integer code page and turns an edited code page back into an Encoding
 * through Encoding.GetEncoding, so a binding can edit encodings as numbers.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
	public class EncodingToCodePageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (object) ((Encoding) value).CodePage;

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => (object) Encoding.GetEncoding((int) value);
	}
}
