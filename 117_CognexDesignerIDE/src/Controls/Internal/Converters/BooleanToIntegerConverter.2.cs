using System;
using System.Globalization;
using System.Windows.Data;

namespace Cognex.Designer.IDE.Controls.Internal.Converters
{
    using System.ComponentModel;

    /// <summary>
    /// Convert between Boolean and Integer.
    /// By default, convert Boolean True to Integer 1, Boolean False to Integer 0.
    /// They can be customized through Properties TrueValue, FalseValue.
    /// </summary>
    [ValueConversion(typeof(Boolean), typeof(int))]
    public class BooleanToIntegerConverter : IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanToIntegerConverter"/> class.
        /// </summary>
        public BooleanToIntegerConverter()
        {
            // FalseValue is left at its default of 0, so a new converter maps true to 1 and false
            // to 0 unless either property is set.
            this.TrueValue = 1;
        }

        /// <summary>
        /// Gets or sets the value which is converted from Boolean value True. 
        /// </summary>
        public int TrueValue { get; set; }
        
        /// <summary>
        /// Gets or sets the value used to convert from Boolean value False.
        /// </summary>
        public int FalseValue { get; set; }

        /// <summary>
        /// Convert Boolean to Integer
        /// </summary>
        /// <param name="value">The Boolean value.</param>
        /// <param name="targetType">Target type, always int.</param>
        /// <param name="parameter">Ignored.</param>
        /// <param name="culture">Ignored.</param>
        /// <returns>int value</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion goes through System.Convert, so strings such as "True" and numbers
            // are accepted as well as booleans; a non-zero number counts as true. A null value
            // converts to false and yields FalseValue.
            return System.Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? this.TrueValue : this.FalseValue;
        }

        /// <summary>
        /// Convert Integer to Boolean.
        /// </summary>
        /// <param name="value">Integer value.</param>
        /// <param name="targetType">targetType.</param>
        /// <param name="parameter">Ignored.</param>
        /// <param name="culture">Ignored.</param>
        /// <returns>Boolean value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that cannot be read as an integer makes System.Convert throw before either
            // comparison runs.
            int intValue = System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
            // TrueValue is tested first, so if TrueValue and FalseValue are set to the same
            // number, that number always converts back to true.
            if (intValue == this.TrueValue)
            {
                return true;
            }

            if (intValue == this.FalseValue)
            {
                return false;
            }

            // Any integer other than the two configured values has no boolean meaning; with the
            // defaults, 2 or -1 reaches this throw.
            throw new InvalidOperationException("ConvertBack only accepts Integer values equal to TrueValue or FalseValue.");
        }
    }
}
