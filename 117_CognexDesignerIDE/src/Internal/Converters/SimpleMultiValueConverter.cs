/*
 * Multi-binding converter that passes the first bound value through unchanged and, going back,
 * copies the single edited value to every source binding.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace Cognex.Designer.IDE.Internal.Converters
{
    public class SimpleMultiValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The values array must have at least one element; an empty array throws
            // IndexOutOfRangeException.
            return values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            List<object> targets = new List<object>();

            // One copy is made per target type, so the result length matches the number of
            // bindings.
            for (int i = 0; i < targetTypes.Length; i++)
            {
                Type targetType = targetTypes[i];

                targets.Add(value);
            }

            return targets.ToArray();
        }
    }
}
