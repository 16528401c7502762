using System.ComponentModel;
using System.Globalization;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    ///     Provides methods to convert different types of data to a string representation. 
    ///     Additionally, this converter is capable to convert an array of characters to a string.
    /// </summary>
    /// <remarks>By default, a type converter for arrays of characters is missing, therefore we have to implement our own type converter.</remarks>
    internal class CustomStringConverter : StringConverter
    {
        /// <summary>
        /// Determines whether the converter is capable of converting an object of the specified source type to the native type of the converter.
        /// </summary>
        /// <param name="context">Context information.</param>
        /// <param name="sourceType">Source value type to be converted.</param>
        /// <returns>Boolean value that signals if the conversion is possible.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            // Accepts char arrays in addition to the source types StringConverter already handles.
            if (sourceType == typeof(char[]))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the specified value to the native type of the converter.
        /// </summary>
        /// <param name="context">Context information.</param>
        /// <param name="culture">The culture which is used for conversion.</param>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The resulting converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var charArray = value as char[];
            // For example, the array 'a','b','c' becomes "abc" and an empty array becomes an empty
            // string. Every other value, null included, goes to the base converter.
            if (charArray != null)
                return new string(charArray);

            return base.ConvertFrom(context, culture, value);
        }
    }
}
