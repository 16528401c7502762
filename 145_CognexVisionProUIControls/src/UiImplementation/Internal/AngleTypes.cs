using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// An angle in a given unit. The type converters of the derived types read numbers (in the
    /// type's unit) and other angles (converted through radians), and write numbers.
    /// </summary>
    public abstract class AngleTypeBase
    {
        private readonly double _value;

        protected AngleTypeBase(double value)
        {
            _value = value;
        }

        /// <summary>The angle in this type's unit.</summary>
        public double Value
        {
            get { return _value; }
        }

        /// <summary>The angle in radians.</summary>
        public abstract double Radians { get; }

        public override string ToString()
        {
            return _value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>Converts numbers and angles to the angle type T, and angles to numbers.</summary>
        public abstract class AngleConverter<T> : TypeConverter where T : AngleTypeBase
        {
            protected abstract T FromValue(double value);

            protected abstract T FromRadians(double radians);

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return typeof(IConvertible).IsAssignableFrom(sourceType) || typeof(AngleTypeBase).IsAssignableFrom(sourceType)
                    || base.CanConvertFrom(context, sourceType);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                return typeof(IConvertible).IsAssignableFrom(destinationType) || base.CanConvertTo(context, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                AngleTypeBase angle = value as AngleTypeBase;
                if (angle != null)
                    return angle is T ? angle : FromRadians(angle.Radians);
                if (value is string)
                    return FromValue(double.Parse((string)value, culture ?? CultureInfo.CurrentCulture));
                if (value is IConvertible)
                    return FromValue(System.Convert.ToDouble(value, culture ?? CultureInfo.CurrentCulture));
                return base.ConvertFrom(context, culture, value);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                AngleTypeBase angle = value as AngleTypeBase;
                if (angle != null && typeof(IConvertible).IsAssignableFrom(destinationType))
                    return System.Convert.ChangeType(angle.Value, destinationType, culture ?? CultureInfo.CurrentCulture);
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }

    /// <summary>An angle in radians.</summary>
    [TypeConverter(typeof(Radian.Converter))]
    public class Radian : AngleTypeBase
    {
        public Radian(double radians) : base(radians)
        {
        }

        public override double Radians
        {
            get { return Value; }
        }

        public class Converter : AngleConverter<Radian>
        {
            protected override Radian FromValue(double value) { return new Radian(value); }

            protected override Radian FromRadians(double radians) { return new Radian(radians); }
        }
    }

    /// <summary>An angle in degrees.</summary>
    [TypeConverter(typeof(Degree.Converter))]
    public class Degree : AngleTypeBase
    {
        public Degree(double degrees) : base(degrees)
        {
        }

        public override double Radians
        {
            get { return Value * Math.PI / 180.0; }
        }

        public class Converter : AngleConverter<Degree>
        {
            protected override Degree FromValue(double value) { return new Degree(value); }

            protected override Degree FromRadians(double radians) { return new Degree(radians * 180.0 / Math.PI); }
        }
    }
}
