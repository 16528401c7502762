/*
 * Turns an enum value into display text. The enum field whose name matches the value is looked up
 * by reflection. Its System.ComponentModel Description is preferred, then the Designer Core
 * Description, and then the plain name. A null value gives an empty string, and conversions to any
 * type other than string go to EnumConverter unchanged.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder
{
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        public EnumDescriptionTypeConverter(Type type) : base(type) { }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string))
                return base.ConvertTo(context, culture, value, destinationType);
            if (value == null)
                return String.Empty;
            // The field is found by the value's ToString name, so an undefined number such as 5,
            // or a combined flags value such as "A, B", matches no field and yields an empty
            // string.
            var field = value.GetType().GetField(value.ToString());
            return field != null ?
                GetDescriptionFromAttribute(field) ??
                GetDescriptionFromField(field) ??
                value.ToString()
                : String.Empty;
        }

        private String GetDescriptionFromAttribute(System.Reflection.MemberInfo field)
        {
            var description = field.GetCustomAttributes<System.ComponentModel.DescriptionAttribute>().FirstOrDefault()?.Description;
            // Blank or whitespace-only descriptions count as missing, so the chain falls through
            // to the next source.
            return String.IsNullOrWhiteSpace(description) ? null : description;
        }

        private String GetDescriptionFromField(System.Reflection.FieldInfo field)
        {
            var description = field.GetCustomAttributes<Cognex.Designer.Core.DescriptionAttribute>().FirstOrDefault()?.Description;
            return String.IsNullOrWhiteSpace(description) ? null : description;
        }
    }
}
