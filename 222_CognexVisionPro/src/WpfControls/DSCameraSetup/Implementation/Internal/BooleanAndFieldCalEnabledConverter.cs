/*
 * Multi-binding converter that passes the first boolean through only while the second boolean is
 * false, and otherwise returns false. The two values are cast directly to bool, so both bindings
 * must produce bools, and backward conversion always throws.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    using System;
    using System.Windows.Data;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    public class BooleanAndFieldCalEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool boolValue = (bool)values[0];

            bool isCalOpen = (bool)values[1];

            // Equivalent to values[0] AND NOT values[1]: (true, false) gives true, (true, true)
            // and (false, false) give false.
            if (isCalOpen == false)
            {
                return boolValue;
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("BooleanAndFieldCalEnabledConverter is a OneWay converter.");
        }
    }
}
