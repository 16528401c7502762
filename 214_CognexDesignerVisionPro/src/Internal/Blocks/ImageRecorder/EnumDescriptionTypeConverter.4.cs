namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Converts an enumeration to another type, using a mapping from enumeration constants to description strings.
    /// </summary>
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumDescriptionTypeConverter"/> class.
        /// </summary>
        /// <param name="type">An enumeration of type <see cref="System.Type"/>.</param>
        public EnumDescriptionTypeConverter(Type type) : base(type)
        {
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">A <see cref="CultureInfo"/>. If <a href="null"/> is passed, the current culture is assumed.</param>
        /// <param name="value">The Object to convert.</param>
        /// <param name="destinationType">The Type to convert the value parameter to.</param>
        /// <returns>An <see cref="Object"/> that represents the converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only string output is handled here; every other destination type falls through to
            // the base enumeration converter.
            if (destinationType == typeof(String))
            {
                if (value == null)
                {
                    return string.Empty;
                }
                // Looks up the public static field whose name matches the value's text. A combined
                // flags value or an undefined number has no such field, so an empty string is
                // returned for it.
                var field = value.GetType().GetField(value.ToString());
                if (field == null)
                {
                    return string.Empty;
                }
                // The standard DescriptionAttribute wins over the Core one, and the constant's own
                // name is used only when neither attribute gives non-blank text.
                return GetDescription(field) ?? GetCoreDescription(field) ?? value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #region Private Methods

        private string GetCoreDescription(FieldInfo b)
        {
            var attribute = b.GetCustomAttributes<Cognex.Designer.Core.DescriptionAttribute>().FirstOrDefault();
            var description = attribute == null ? null : attribute.Description;
            // Blank or whitespace-only text counts as no description, so the next fallback is
            // tried.
            return string.IsNullOrWhiteSpace(description) ? null : description;
        }

        private string GetDescription(MemberInfo b)
        {
            var attribute = b.GetCustomAttributes<DescriptionAttribute>().FirstOrDefault();
            var description = attribute == null ? null : attribute.Description;
            return string.IsNullOrWhiteSpace(description) ? null : description;
        }

        #endregion
    }
}
