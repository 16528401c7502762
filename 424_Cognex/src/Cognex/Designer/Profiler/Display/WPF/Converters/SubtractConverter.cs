/*
 * Subtracts the second multi-binding value from the first; converting back always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.Profiler.Display.WPF.Converters
{
    public class SubtractConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Both values must be boxed doubles or the casts throw; 10.0 and 2.5 give 7.5.
            return (double)values[0] - (double)values[1];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("SubtractConverter can only be used for OneWay bindings");
        }
    }
}
