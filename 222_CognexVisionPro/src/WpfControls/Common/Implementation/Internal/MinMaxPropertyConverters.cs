namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// The type converters of the min/max properties (no part held them; written from their callers, the
    /// TypeConverter attributes of MinMaxDoubleProperty and MinMaxIntProperty): a property grid shows the value as
    /// its text and opens the property to its Value, Min and Max; a text typed in sets the value.
    /// </summary>
    public abstract class MinMaxPropertyConverter<T> : ExpandableObjectConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            MinMaxProperty<T> property = value as MinMaxProperty<T>;
            if (destinationType == typeof(string) && property != null)
                return Convert.ToString(property.Value, culture);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            MinMaxProperty<T> property = context?.PropertyDescriptor?.GetValue(context.Instance) as MinMaxProperty<T>;
            if (property == null)
                throw new NotSupportedException("Only a property in place can take a value from text.");
            property.Value = (T)Convert.ChangeType(text, typeof(T), culture);
            return property;
        }
    }

    public class MinMaxDoublePropertyConverter : MinMaxPropertyConverter<double>
    {
    }

    public class MinMaxIntPropertyConverter : MinMaxPropertyConverter<int>
    {
    }
}
