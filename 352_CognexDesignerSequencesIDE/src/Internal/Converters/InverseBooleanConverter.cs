/*
 * Negates a boolean both ways for WPF bindings, and Convert returns a bool even though the
 * attribute declares Visibility as the target.
 */
using System;
using System.Windows.Data;

namespace Cognex.Designer.Sequences.IDE.Internal.Converters
{
    [ValueConversion(typeof(bool), typeof(System.Windows.Visibility))]
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-bool value makes this cast throw.
            return !(bool)value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
