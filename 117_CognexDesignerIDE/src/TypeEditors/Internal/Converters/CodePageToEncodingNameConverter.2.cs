/*
 * One-way WPF converter that turns an integer code page into the readable name of its Encoding,
 * for display only.
 */
using System;
using System.Text;
using System.Windows.Data;
using System.Globalization;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
    public class CodePageToEncodingNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int, and GetEncoding throws for a code page the platform
            // does not know.
            return Encoding.GetEncoding((int)value).EncodingName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("PELLEBEX SDK: Literal text not localized!");
        }
    }
}
