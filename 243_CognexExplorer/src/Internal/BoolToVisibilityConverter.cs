/*
 * Converts a bound boolean to a WPF Visibility: true gives Visible, false gives Collapsed, or
 * Hidden when UseHidden is set, and IsReversed flips the input first.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Explorer.Internal
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class BoolToVisibilityConverter : IValueConverter
    {
        public bool IsReversed { get; set; }
        public bool UseHidden { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToBoolean turns null into false, so null shows as Collapsed or Hidden; a
            // value it cannot convert throws.
            bool val = System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            if (this.IsReversed)
            {
                val = !val;
            }

            if (val)
            {
                return Visibility.Visible;
            }

            if (this.UseHidden)
            {
                return Visibility.Hidden;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
