using System.ComponentModel;
using System.Globalization;
using System.Numerics;

namespace Cognex.Designer.Serialization.Json.Internal
{
    /// <summary>
    /// Extends the default double conversions with
    /// conversions from decimal and BigInteger values
    /// </summary>
    internal class ExtendedDoubleConverter : DoubleConverter
    {
        /// <summary>
        /// Covers decimal and BigInteger to double
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="sourceType">
        /// The source Type.
        /// </param>
        /// <returns>
        /// boolean success status
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            if (sourceType == typeof(decimal)
                || sourceType == typeof(BigInteger))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// This will cast any decimal or BigInteger value to
        /// double
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <param name="culture">
        /// The culture.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// An object converted value
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is decimal)
            {
                decimal realValue = (decimal)value;
                return (double)realValue;
            }
            if (value is BigInteger)
            {
                BigInteger realValue = (BigInteger)value;
                return (double)realValue;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
