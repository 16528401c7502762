using System.Globalization;
using System.Windows.Data;

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Converter that inverts boolean true/false to false/true.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InvertBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Converts the given value by inverting the input value
        /// </summary>
        /// <param name="value">incoming object to operate on</param>
        /// <param name="targetType">type of output</param>
        /// <param name="parameter">optional parameters</param>
        /// <param name="culture">language and culture information</param>
        /// <returns>Inverted incoming value</returns>
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // The cast means a null or non-bool value throws instead of converting, so the binding
            // source must always supply a bool.
            return !(bool)value;
        }

        /// <summary>
        /// Converts the given value back by inverting the input value
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Inverting is its own inverse, so two-way bindings round-trip through the same logic
            // as Convert.
            return !(bool)value;
        }
    }
}
