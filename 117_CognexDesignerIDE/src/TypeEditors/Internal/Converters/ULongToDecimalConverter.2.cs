using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
    /// <summary>
    /// A converter to convert ulong values to decimal values and back.
    /// </summary>
    internal class ULongToDecimalConverter : IValueConverter
    {
        /// <summary>
        /// Converts a ulong to a decimal to display it in a text box.
        /// </summary>
        /// <param name="value">The ulong to display.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>The value as decimal, or 0 if it cannot be converted.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Every ulong fits in a decimal, so only a null, non-convertible or non-numeric text
            // value lands in the catch, which returns zero.
            try
            {
                // The invariant culture gives the same result whatever the user's culture setting,
                // so "1,5" is not read as a decimal fraction.
                return System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0.0M;
            }
        }

        /// <summary>
        /// Converts the entered value back to the data source type (ulong).
        /// </summary>
        /// <param name="value">The entered value.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>A ulong with the converted value, or 0 if it cannot be converted.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A negative, fractional-overflow or larger-than-ulong entry throws in ToUInt64 and is
            // caught below; decimals are rounded, so 2.5 becomes 2.
            try
            {
                return System.Convert.ToUInt64(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any failed conversion writes zero back to the source instead of leaving the
                // previous value.
                return 0UL;
            }
        }
    }
}
