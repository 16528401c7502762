/*
 * Reflection helpers that map enum members to and from the text of their DescriptionAttribute.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Iceberg.Utils
{
    internal static class DescriptionAttributeProvider
    {
        /// <summary>
        /// Finds the field named by the value's ToString text, so the value must name a single
        /// public field of its type. The index chooses among that field's Description attributes,
        /// with zero as the first.
        /// </summary>
        public static string GetDescriptionAttribute<T>(this T source, int index = 0)
        {
            return ((DescriptionAttribute[])source.GetType().GetField(source.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false))[index].Description;
        }
    }

    internal static class EnumExtensions
    {
        /// <summary>
        /// Checks fields in declaration order and returns the first whose Description text or field
        /// name equals the string exactly and case-sensitively. With no match it returns
        /// default(T), the enum's zero value; a non-enum T throws.
        /// </summary>
        public static T GetValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    if (attribute.Description == description)
                    {
                        return (T)field.GetValue(null);
                    }
                }

                if (field.Name == description)
                {
                    return (T)field.GetValue(null);
                }
            }

            return default;
        }
    }
}
