using System;
using System.Windows.Data;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Converts between a sequence of arbitrary-type values and a <see cref="System.Windows.Point"/>.</summary>
    public class PointConverter : IMultiValueConverter
    {
        /// <summary>Converts a sequence of arbitrary-type values into a <see cref="System.Windows.Point"/>.</summary>
        /// <param name="values">The values produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.  If the method returns null, the valid null value is used.</returns>
        /// <exception cref="InvalidCastException">
        /// Value of <paramref name="values"/> contains an unexpected type.
        /// </exception>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double x = 0d;
            double y = 0d;

            // Only values[0] (x) and values[1] (y) are read. With fewer than two values the
            // indexing throws IndexOutOfRangeException.
            for (int i=0; i<2; i++)
            {
                // Signed integers are tried first, then unsigned, then float and double. Any other
                // type, such as decimal or string, throws InvalidCastException.
                if (values[i].Unbox(out long signedUnboxed))
                {
                    if (i == 0)
                    {
                        x = signedUnboxed;
                    }
                    else if (i == 1)
                    {
                        y = signedUnboxed;
                    }
                }
                else if (values[i].Unbox(out ulong unsignedUnboxed))
                {
                    if (i == 0)
                    {
                        // Converting ulong to double rounds values above 2^53.
                        x = unsignedUnboxed;
                    }
                    else if (i == 1)
                    {
                        y = unsignedUnboxed;
                    }
                }
                else if (values[i].Unbox(out double doubleUnboxed))
                {
                    if (i == 0)
                    {
                        x = doubleUnboxed;
                    }
                    else if (i == 1)
                    {
                        y = doubleUnboxed;
                    }
                }
                else
                {
                    throw new InvalidCastException();
                }
            }

            var retVal = new System.Windows.Point(x, y);

            // This check comes after conversion, so a bad type among the first two values reports
            // InvalidCastException before a third value reports NotSupportedException.
            if (values.Length >= 3)
            {
                throw new NotSupportedException();
            }

            return retVal;
        }

        /// <summary>Converts a <see cref="System.Windows.Point"/> back to a sequence of arbitrary-type values.</summary>
        /// <param name="value">The value produced by the binding target.</param>
        /// <param name="targetTypes">An array of types to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <remarks>Return a value of null for those types to which you do not wish to convert the binding source value.</remarks>
        /// <returns>An array of values that have been converted from the target value. The array length and indexing should match the types supplied in the targetTypes parameter.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Always returns two doubles, x then y, whatever targetTypes asks for.
            return new object[] { ((System.Windows.Point)value).X, ((System.Windows.Point)value).Y };
        }
    }
}
