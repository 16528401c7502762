using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Defines a type converter for the `SolmetorCompositeOperation` enumeration.
    /// </summary>
    internal sealed class SolmetorCompositeOperationConverter : EnumConverter
    {
        public SolmetorCompositeOperationConverter() : base(typeof(SolmetorCompositeOperation)) { }

        /// <summary>
        /// Converts a quoted string to a `SolmetorCompositeOperation`.
        /// </summary>
        /// <param name="context">Context of the type descriptor.</param>
        /// <param name="culture">Language-specific information.</param>
        /// <param name="value">Operation as a quoted string.</param>
        /// <returns>A `SolmetorCompositeOperation` if the string matches, otherwise the result of the default implementation.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Only string input is matched against the display text here. Other types, such as an
            // enum value, go to the base converter unchanged.
            if (value is string operation)
            {
                // This is an exact, case-sensitive match against the localized resource text. Text
                // that differs only by case or spacing is not matched here and falls through to
                // the base converter.
                if (operation == Resources.InSight.CompositeOperation_Add)
                {
                    return SolmetorCompositeOperation.Add;
                }
                else if (operation == Resources.InSight.CompositeOperation_Subtract)
                {
                    return SolmetorCompositeOperation.Subtract;
                }
            }

            // The base EnumConverter parses enum member names, so the fallback text "Invalid"
            // written by ConvertTo still converts back to a value.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts a `SolmetorCompositeOperation` to a quoted string.
        /// </summary>
        /// <param name="context">Context of the type descriptor.</param>
        /// <param name="culture">Language-specific information.</param>
        /// <param name="value">`SolmetorCompositeOperation`.</param>
        /// <param name="destinationType">Destination type of the conversion.</param>
        /// <returns>The operation as a quoted string, or the name of `SolmetorCompositeOperation.Invalid` for an unknown operation.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is SolmetorCompositeOperation operation)
            {
                if (operation == SolmetorCompositeOperation.Add)
                {
                    return Resources.InSight.CompositeOperation_Add;
                }
                else if (operation == SolmetorCompositeOperation.Subtract)
                {
                    return Resources.InSight.CompositeOperation_Subtract;
                }
                else
                {
                    // Any other operation, including Invalid itself, is written as the member name
                    // rather than as localized text. Editors therefore show it untranslated.
                    return SolmetorCompositeOperation.Invalid.ToString();
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
