// Stands in for AvalonDock.Converters.BoolToVisibilityConverter of the AvalonDock library: true gives Visible,
// false gives Collapsed (or Hidden, when the parameter is Visibility.Hidden), and back.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace AvalonDock.Converters
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool b && b)
            {
                return Visibility.Visible;
            }
            return parameter is Visibility v ? v : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility visibility && visibility == Visibility.Visible;
        }
    }
}
