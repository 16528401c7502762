/*
 * Tells a WPF multi-binding whether its first two values are equal, as a boolean.
 */
namespace Cognex.Designer.Sequences.IDE.Playback
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class EqualityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With fewer than two values the result is false, and any values after the second are
            // ignored.
            if (values.Length < 2)
            {
                return false;
            }
            else
            {
                // A null first value gives false, even when the second value is null too.
                return values[0]?.Equals(values[1]) ?? false;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
