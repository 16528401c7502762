using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>
    /// The type converters that AddOp's and MultiplyOp's TypeConverter attributes name: an operation is written as its
    /// constant ("5", "18446744073709551615", "-0.5"), read as a signed, else unsigned, else floating point number.
    /// No part held them: written from their callers.
    /// </summary>
    public abstract class ArithmeticOpConverter : TypeConverter
    {
        protected abstract object Create(long value);
        protected abstract object Create(ulong value);
        protected abstract object Create(double value);

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            text = text.Trim();
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l))
                return Create(l);
            if (ulong.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out ulong u))
                return Create(u);
            return Create(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));
        }
    }

    public class AddOpConverter : ArithmeticOpConverter
    {
        protected override object Create(long value) { return new AddOp(value); }
        protected override object Create(ulong value) { return new AddOp(value); }
        protected override object Create(double value) { return new AddOp(value); }
    }

    public class MultiplyOpConverter : ArithmeticOpConverter
    {
        protected override object Create(long value) { return new MultiplyOp(value); }
        protected override object Create(ulong value) { return new MultiplyOp(value); }
        protected override object Create(double value) { return new MultiplyOp(value); }
    }
}
