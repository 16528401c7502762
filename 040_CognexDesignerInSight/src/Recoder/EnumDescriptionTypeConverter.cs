/*
 * Converts enum values to display strings by finding the value's named field through reflection.
 * The text comes first from a System.ComponentModel description attribute, then from the Designer
 * core description attribute, and otherwise from the value's own name. Conversions to any type
 * other than string go to the base EnumConverter unchanged.
 */
namespace Cognex.Designer.InSight.Recoder
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    using Cognex.Designer.Core;

    /// <summary>
    /// Overrides the ConvertTo method of Enum TypeConvertor to provide custom 
    /// strings based on the DescriptionAttribute set for the enum value.
    /// </summary>
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        public EnumDescriptionTypeConverter(Type type)
            : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value != null)
                {
                    // A value with no field of that exact name, such as an undefined number whose
                    // ToString gives its digits, gets null here.
                    var fi = value.GetType().GetField(value.ToString());
                    if (fi != null)
                    {
                        string s = GetDescription(fi);
                        if (s != null)
                        {
                            return s;
                        }

                        s = GetCoreDescription(fi);
                        if (s != null)
                        {
                            return s;
                        }

                        return value.ToString();
                    }
                }

                // Both a null value and a value without a matching field end up here, so string
                // conversion gives an empty string rather than calling the base converter.
                return string.Empty;
            }

            // Return the default
            return base.ConvertTo(context, culture, value, destinationType);
        }

        private string GetDescription(MemberInfo c)
        {
            var attrib = c.GetCustomAttributes<System.ComponentModel.DescriptionAttribute>().FirstOrDefault();
            var description = attrib == null ? null : attrib.Description;
            // Blank or whitespace-only descriptions count as missing, so the caller moves on to
            // the next source instead of showing empty text.
            if (string.IsNullOrWhiteSpace(description))
            {
                return null;
            }
            return description;
        }

        private string GetCoreDescription(FieldInfo c)
        {
            var attrib = c.GetCustomAttributes<Cognex.Designer.Core.DescriptionAttribute>().FirstOrDefault();
            var description = attrib == null ? null : attrib.Description;
            if (string.IsNullOrWhiteSpace(description))
            {
                return null;
            }
            return description;
        }
    }
}
