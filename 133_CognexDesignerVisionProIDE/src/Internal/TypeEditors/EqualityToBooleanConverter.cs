/*
 * Turns a bound value into true when it equals the converter parameter; converting back is not
 * supported.
 */
using System;
namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    [System.Windows.Data.ValueConversion(typeof(object), typeof(bool))]
    public class EqualityToBooleanConverter : System.Windows.Data.IValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter,
System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                // Two nulls count as equal; a null value against any non-null parameter gives
                // false.
                if (parameter == null)
                    return true;
                return false;
            }
            // Equals is type-sensitive, so an enum value compared with a string parameter gives
            // false.
            return value.Equals(parameter);
        }
        public virtual object ConvertBack(object value, Type targetType, object parameter,
System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
