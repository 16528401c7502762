/*
 * Two-way WPF converter that widens a uint to long for an editor and narrows it back, falling back
 * to zero when a conversion fails.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
    class UIntToLongConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return (long)System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            catch
            {
            }

            // Any exception from the conversion, such as unparsable text, yields 0 instead of
            // propagating.
            return (long)0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Values outside 0 to 4294967295, such as -1, throw OverflowException and fall
                // through to the 0 below.
                return (uint)System.Convert.ToUInt32(value, CultureInfo.InvariantCulture);
            }
            catch
            {
            }

            return (uint)0;
        }
    }
}
