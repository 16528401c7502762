/*
 * Negates a boolean in both binding directions. Convert serves a nullable-bool target and
 * ConvertBack a plain bool one, and each rejects any other target type with
 * InvalidOperationException.
 */
using System;
using System.Windows.Data;

namespace Cognex.Designer.IDE.Internal.Converters
{
    [ValueConversion(typeof(bool), typeof(bool?))]
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(bool?))
            {
                throw new InvalidOperationException("The target must be a boolean?");
            }
            // A null value yields false rather than being inverted to true, so a missing value
            // reads as unchecked.
            if (value is null)
            {
                return false;
            }
            // The cast needs a boxed bool; any other value type throws InvalidCastException.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(bool))
            {
                throw new InvalidOperationException("The target must be a boolean");
            }
            if (value is null)
            {
                return false;
            }
            return !(bool)value;
        }
    }
}
