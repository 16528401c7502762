/*
 * Converts a double for display, turning NaN into the placeholder text "---" and passing every
 * other value through unchanged; converting back always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.Profiler.Display.WPF.Views
{
    class CogDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a boxed double makes this cast throw.
            var rawValue = (double)value;
            return double.IsNaN(rawValue) ? (object)"---" : rawValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
