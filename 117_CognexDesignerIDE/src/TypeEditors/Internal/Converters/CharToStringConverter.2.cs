/*
 * WPF value converter between a char property and its string form, so a text box can edit a single
 * character.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
    [ValueConversion(typeof(Char), typeof(String))]
    public class CharToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;

            string stringValue = value.ToString();

            // Null or empty text gives null rather than a char; otherwise only the first character
            // is kept, so "ab" stores 'a'.
            if (String.IsNullOrEmpty(stringValue)) return null;

            return stringValue[0];
        }
    }
}
