/*
 * Turns a bound value into true when it equals the converter parameter, with two nulls counted as
 * equal and null against non-null as unequal; converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    [ValueConversion(typeof(Object), typeof(Boolean))]
    public class EqualityToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return parameter == null;
            }
            if (parameter == null)
            {
                return false;
            }

            // The value's own Equals decides, so a parameter of another type, such as a string
            // against an enum, gives false.
            return value.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
