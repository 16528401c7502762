using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Cognex.Common.Localization
{
    /// <summary>
    /// Converts the values of <typeparamref name="TEnum"/> to their localized display names: the
    /// <see cref="LocalizedDisplayNameAttribute"/> key of the value's field, looked up in the
    /// enum's <see cref="DefaultResourceManagerAttribute"/> resources. A value without a key or
    /// text shows its name.
    /// </summary>
    public class LocalizedEnumTypeConverter<TEnum> : EnumConverter where TEnum : struct
    {
        public LocalizedEnumTypeConverter() : base(typeof(TEnum))
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is TEnum)
                return GetDisplayName((TEnum)value, culture);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                foreach (TEnum candidate in Enum.GetValues(typeof(TEnum)))
                {
                    if (string.Equals(GetDisplayName(candidate, culture), text, StringComparison.CurrentCulture))
                        return candidate;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        static string GetDisplayName(TEnum value, CultureInfo culture)
        {
            var name = value.ToString();
            var field = typeof(TEnum).GetField(name, BindingFlags.Public | BindingFlags.Static);
            var key = field?.GetCustomAttributes(typeof(LocalizedDisplayNameAttribute), false)
                .OfType<LocalizedDisplayNameAttribute>().FirstOrDefault()?.ResourceKey;
            var manager = typeof(TEnum).GetCustomAttributes(typeof(DefaultResourceManagerAttribute), true)
                .OfType<DefaultResourceManagerAttribute>().FirstOrDefault()?.ResourceManager;
            if (key == null || manager == null)
                return name;
            return manager.GetString(key, culture) ?? name;
        }
    }
}
