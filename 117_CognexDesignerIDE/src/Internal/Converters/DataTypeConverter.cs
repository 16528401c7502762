/*
 * WPF one-way binding converter that turns a bound value into its runtime System.Type, letting
 * bindings work with an object's concrete type.
 */
using System;
using System.Windows.Data;

namespace Cognex.Designer.IDE.Internal.Converters
{
    public class DataTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.GetType();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way use is possible; a Type cannot be turned back into the value.
            throw new NotSupportedException();
        }
    }
}
