using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.IDE.Controls.Internal.Converters
{
    /// <summary>
    /// A converter from boolean to integer
    /// </summary>
    [ValueConversion( typeof(bool), typeof(int) )]
    public class BooleanToIntegerConverter : IValueConverter
    {

        /// <summary>
        /// Default constructor for BooleanToIntegerConverter
        /// </summary>
        public BooleanToIntegerConverter()
        {
            // FalseValue keeps its default of 0, so by default true maps to 1 and false to 0.
            TrueValue = 1;
        }

        /// <summary>
        /// Get or set the value that should be returned by the Convert() method
        /// when the source value is true
        /// </summary>
        public int TrueValue { get; set; }
        /// <summary>
        /// Get or set the value that should be returned by the Convert() method
        /// when the source value is false
        /// </summary>
        public int FalseValue { get; set; }

        /// <summary>
        /// Converts the source value to the target value while respecting
        /// the final target type
        /// </summary>
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            // A null source converts to false and yields FalseValue. A value that
            // Convert.ToBoolean cannot handle throws instead of falling back.
            return System.Convert.ToBoolean( value, CultureInfo.InvariantCulture ) ? TrueValue : FalseValue;
        }

        /// <summary>
        /// Converts the taget value to the source value while respecting
        /// the final source type
        /// </summary>
        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            int intValue = System.Convert.ToInt32( value, CultureInfo.InvariantCulture );
            // TrueValue is tested first, so if both values are equal ConvertBack always returns
            // true. Any number matching neither value throws.
            if( intValue == TrueValue )
            {
                return true;
            }
            if( intValue == FalseValue )
            {
                return false;
            }
            throw new InvalidOperationException( "Given value does not match True or False values in converter." );
        }
    }
}
