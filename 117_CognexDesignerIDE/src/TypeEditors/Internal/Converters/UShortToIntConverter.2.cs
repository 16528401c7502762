using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors.Internal.Converters
{
    /// <summary>
    /// Converts unsigned short to int and back 
    /// </summary>
    public class UShortToIntConverter : IValueConverter
    {
        /// <summary>
        /// Converts an unsigned short to an int
        /// </summary>
        /// <param name="value">The input value</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture info</param>
        /// <returns>An int with the converted value</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Every ushort fits in an int; a null value gives 0 from ToInt32, and a non-numeric
            // string throws and is caught.
            try
            {
                // The invariant culture keeps parsing of text values independent of the current
                // user culture.
                return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts an int to an unsigned short
        /// </summary>
        /// <param name="value">The input value</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">A parameter</param>
        /// <param name="culture">The culture info</param>
        /// <returns>An unsigned short with the converted value</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values outside 0..65535, such as -1 or 70000, make ToUInt16 throw an
            // OverflowException, which the catch turns into zero.
            try
            {
                return System.Convert.ToUInt16(value, CultureInfo.InvariantCulture);
            }
            catch
            {
                // The cast is needed so the boxed result is a ushort rather than an int.
                return (ushort)0;
            }
        }
    }
}
