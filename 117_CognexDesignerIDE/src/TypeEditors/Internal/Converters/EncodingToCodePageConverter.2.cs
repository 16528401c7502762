/*
 * Two-way WPF converter between an Encoding object and its integer code page, so a code-page
 * number can edit an Encoding property.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Data;
using System.Globalization;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
    public class EncodingToCodePageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((Encoding) value).CodePage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Rebuilds the Encoding from the code page; the value must be a boxed int.
            return Encoding.GetEncoding((int)value);
        }
    }
}
