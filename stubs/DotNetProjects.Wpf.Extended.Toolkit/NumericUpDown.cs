// Stands in for the numeric up-down controls of the Extended WPF Toolkit (Xceed.Wpf.Toolkit): NumericUpDown<T> adds
// a format string and an increment to UpDownBase<T>; CommonNumericUpDown<T> parses, formats, clips to the
// minimum/maximum and steps a nullable number; DoubleUpDown, IntegerUpDown, … are its typed controls.
using System;
using System.Globalization;
using System.Windows;
using Xceed.Wpf.Toolkit.Primitives;

namespace Xceed.Wpf.Toolkit
{
    public abstract class NumericUpDown<T> : UpDownBase<T>
    {
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register(
            nameof(FormatString), typeof(string), typeof(NumericUpDown<T>), new UIPropertyMetadata(string.Empty, OnFormatStringChanged));

        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
            nameof(Increment), typeof(T), typeof(NumericUpDown<T>), new PropertyMetadata(default(T)));

        public static readonly DependencyProperty ParsingNumberStyleProperty = DependencyProperty.Register(
            nameof(ParsingNumberStyle), typeof(NumberStyles), typeof(NumericUpDown<T>), new UIPropertyMetadata(NumberStyles.Any));

        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        public T Increment
        {
            get { return (T)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        public NumberStyles ParsingNumberStyle
        {
            get { return (NumberStyles)GetValue(ParsingNumberStyleProperty); }
            set { SetValue(ParsingNumberStyleProperty, value); }
        }

        protected virtual void OnFormatStringChanged(string oldValue, string newValue)
        {
            SyncTextAndValueProperties(false, null);
        }

        private static void OnFormatStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((NumericUpDown<T>)d).OnFormatStringChanged((string)e.OldValue, (string)e.NewValue);
        }
    }

    public abstract class CommonNumericUpDown<T> : NumericUpDown<T?> where T : struct, IFormattable, IComparable<T>
    {
        protected delegate bool FromText(string s, NumberStyles style, IFormatProvider provider, out T result);

        private readonly FromText _fromText;
        private readonly Func<T, T, T> _add;
        private readonly Func<T, T, T> _subtract;

        protected CommonNumericUpDown(FromText fromText, T minimum, T maximum, T increment, Func<T, T, T> add, Func<T, T, T> subtract)
        {
            _fromText = fromText;
            _add = add;
            _subtract = subtract;
            Minimum = minimum;
            Maximum = maximum;
            Increment = increment;
        }

        protected override void OnIncrement()
        {
            Step(true);
        }

        protected override void OnDecrement()
        {
            Step(false);
        }

        private void Step(bool up)
        {
            if (IsReadOnly)
            {
                return;
            }
            var increment = Increment ?? default(T);
            T result;
            if (!Value.HasValue)
            {
                result = DefaultValue ?? default(T);
            }
            else
            {
                try
                {
                    result = up ? _add(Value.Value, increment) : _subtract(Value.Value, increment);
                }
                catch (OverflowException)
                {
                    result = up ? Maximum ?? Value.Value : Minimum ?? Value.Value;
                }
            }
            Value = Clip(result);
        }

        private T Clip(T value)
        {
            if (Minimum.HasValue && value.CompareTo(Minimum.Value) < 0)
            {
                return Minimum.Value;
            }
            if (Maximum.HasValue && value.CompareTo(Maximum.Value) > 0)
            {
                return Maximum.Value;
            }
            return value;
        }

        protected override T? CoerceValue(T? value)
        {
            if (value.HasValue && ClipValueToMinMax)
            {
                return Clip(value.Value);
            }
            return value;
        }

        protected override T? ConvertTextToValue(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            var culture = CultureInfo ?? CultureInfo.CurrentCulture;
            var formatString = FormatString ?? string.Empty;
            var number = text;
            if (formatString.StartsWith("P", StringComparison.OrdinalIgnoreCase))
            {
                number = number.Replace(culture.NumberFormat.PercentSymbol, string.Empty);
            }
            if (!_fromText(number.Trim(), ParsingNumberStyle, culture, out var result))
            {
                throw new FormatException("'" + text + "' is not a number");
            }
            if (!ClipValueToMinMax && (Minimum.HasValue && result.CompareTo(Minimum.Value) < 0 || Maximum.HasValue && result.CompareTo(Maximum.Value) > 0))
            {
                throw new ArgumentException("'" + text + "' is out of range");
            }
            return ClipValueToMinMax ? Clip(result) : result;
        }

        protected override string ConvertValueToText()
        {
            if (!Value.HasValue)
            {
                return string.Empty;
            }
            return Value.Value.ToString(FormatString, CultureInfo ?? CultureInfo.CurrentCulture);
        }
    }

    public class DoubleUpDown : CommonNumericUpDown<double>
    {
        public DoubleUpDown()
            : base(double.TryParse, double.MinValue, double.MaxValue, 1d, (a, b) => a + b, (a, b) => a - b)
        {
        }
    }

    public class SingleUpDown : CommonNumericUpDown<float>
    {
        public SingleUpDown()
            : base(float.TryParse, float.MinValue, float.MaxValue, 1f, (a, b) => a + b, (a, b) => a - b)
        {
        }
    }

    public class DecimalUpDown : CommonNumericUpDown<decimal>
    {
        public DecimalUpDown()
            : base(decimal.TryParse, decimal.MinValue, decimal.MaxValue, 1m, (a, b) => a + b, (a, b) => a - b)
        {
        }
    }

    public class IntegerUpDown : CommonNumericUpDown<int>
    {
        public IntegerUpDown()
            : base(int.TryParse, int.MinValue, int.MaxValue, 1, (a, b) => checked(a + b), (a, b) => checked(a - b))
        {
        }
    }

    public class LongUpDown : CommonNumericUpDown<long>
    {
        public LongUpDown()
            : base(long.TryParse, long.MinValue, long.MaxValue, 1L, (a, b) => checked(a + b), (a, b) => checked(a - b))
        {
        }
    }

    public class ShortUpDown : CommonNumericUpDown<short>
    {
        public ShortUpDown()
            : base(short.TryParse, short.MinValue, short.MaxValue, (short)1, (a, b) => checked((short)(a + b)), (a, b) => checked((short)(a - b)))
        {
        }
    }

    public class ByteUpDown : CommonNumericUpDown<byte>
    {
        public ByteUpDown()
            : base(byte.TryParse, byte.MinValue, byte.MaxValue, (byte)1, (a, b) => checked((byte)(a + b)), (a, b) => checked((byte)(a - b)))
        {
        }
    }

    public class SByteUpDown : CommonNumericUpDown<sbyte>
    {
        public SByteUpDown()
            : base(sbyte.TryParse, sbyte.MinValue, sbyte.MaxValue, (sbyte)1, (a, b) => checked((sbyte)(a + b)), (a, b) => checked((sbyte)(a - b)))
        {
        }
    }

    public class UIntegerUpDown : CommonNumericUpDown<uint>
    {
        public UIntegerUpDown()
            : base(uint.TryParse, uint.MinValue, uint.MaxValue, 1u, (a, b) => checked(a + b), (a, b) => checked(a - b))
        {
        }
    }

    public class ULongUpDown : CommonNumericUpDown<ulong>
    {
        public ULongUpDown()
            : base(ulong.TryParse, ulong.MinValue, ulong.MaxValue, 1ul, (a, b) => checked(a + b), (a, b) => checked(a - b))
        {
        }
    }

    public class UShortUpDown : CommonNumericUpDown<ushort>
    {
        public UShortUpDown()
            : base(ushort.TryParse, ushort.MinValue, ushort.MaxValue, (ushort)1, (a, b) => checked((ushort)(a + b)), (a, b) => checked((ushort)(a - b)))
        {
        }
    }
}
