/*
 * Converts an int profile index for display, showing "---" for any negative value and the number
 * itself otherwise; converting back always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.Profiler.Display.WPF.Views
{
    class CogProfileIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var rawValue = (int) value;
            // So -1 shows "---" but 0 shows 0.
            return rawValue < 0 ? (object)"---" : rawValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
