using System;
using System.ComponentModel;
using System.Globalization;

namespace Cognex.VisionPro
{
    /// <summary>
    /// An angle in a given unit. The type converters of the derived types read numbers (in the
    /// type's unit) and other angles (converted through radians), and write numbers.
    /// </summary>
    public abstract class CogAngleTypeBase
    {
        private readonly double mValue;

        protected CogAngleTypeBase(double value)
        {
            mValue = value;
        }

        /// <summary>
        /// The angle in this type's unit.
        /// </summary>
        public double Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// The angle in radians.
        /// </summary>
        public abstract double Radians { get; }

        public override string ToString()
        {
            return mValue.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts numbers and angles to the angle type T and angles to numbers.
        /// </summary>
        public abstract class AngleConverter<T> : TypeConverter where T : CogAngleTypeBase
        {
            protected abstract T FromValue(double value);

            protected abstract T FromRadians(double radians);

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return typeof(IConvertible).IsAssignableFrom(sourceType) || typeof(CogAngleTypeBase).IsAssignableFrom(sourceType)
                    || base.CanConvertFrom(context, sourceType);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                return typeof(IConvertible).IsAssignableFrom(destinationType) || base.CanConvertTo(context, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                CogAngleTypeBase angle = value as CogAngleTypeBase;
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
                CogAngleTypeBase angle = value as CogAngleTypeBase;
                if (angle != null && typeof(IConvertible).IsAssignableFrom(destinationType))
                    return System.Convert.ChangeType(angle.Value, destinationType, culture ?? CultureInfo.CurrentCulture);
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }

    /// <summary>
    /// An angle in radians.
    /// </summary>
    [TypeConverter(typeof(CogRadian.Converter))]
    public class CogRadian : CogAngleTypeBase
    {
        public CogRadian(double radians) : base(radians)
        {
        }

        public override double Radians
        {
            get { return Value; }
        }

        public class Converter : AngleConverter<CogRadian>
        {
            protected override CogRadian FromValue(double value) { return new CogRadian(value); }

            protected override CogRadian FromRadians(double radians) { return new CogRadian(radians); }
        }
    }

    /// <summary>
    /// An angle in degrees.
    /// </summary>
    [TypeConverter(typeof(CogDegree.Converter))]
    public class CogDegree : CogAngleTypeBase
    {
        public CogDegree(double degrees) : base(degrees)
        {
        }

        public override double Radians
        {
            get { return Value * Math.PI / 180.0; }
        }

        public class Converter : AngleConverter<CogDegree>
        {
            protected override CogDegree FromValue(double value) { return new CogDegree(value); }

            protected override CogDegree FromRadians(double radians) { return new CogDegree(radians * 180.0 / Math.PI); }
        }
    }
}
