/*
 * Converts arbitrary values into the framework's condition, color, alignment and thickness types
 * and into bool and string, with ChangeType as the entry point that routes by target type.
 * ChangeType first returns early for object targets, for nulls headed to reference types and for
 * exact type matches. It then tries each framework-specific converter in turn and hands every
 * other type to System.Convert. Each per-type converter tests the incoming value against a fixed
 * sequence of type checks, so the first matching case decides the result.
 */
using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Converts values to and from the framework's own types.
    /// </summary>
	public static class TelvarenConvert
	{
        /// <summary>
        /// Accepts only a condition, a bool or a name string; null and any other type throw
        /// InvalidCastException. Strings are parsed case-insensitively, so "true" and "TRUE" both
        /// match, and an unknown name makes Enum.Parse throw.
        /// </summary>
        public static TelvarenCondition ToTelvarenCondition(object value)
        {
            if (value is TelvarenCondition)
            {
                return (TelvarenCondition)value;
            }
            if (value is bool)
            {
                return ((bool)value) ? TelvarenCondition.True : TelvarenCondition.False;
            }
            if (value is string)
            {
                return (TelvarenCondition)Enum.Parse(typeof(TelvarenCondition), (string)value, true);
            }
            throw new InvalidCastException();
        }
        /// <summary>
        /// Processing counts as true along with True; every other condition, including False, gives
        /// false.
        /// </summary>
        public static bool ToBoolean(TelvarenCondition value)
        {
            switch (value)
            {
            case TelvarenCondition.True:
            case TelvarenCondition.Processing:
                return true;
            default:
                return false;
            }
        }
        /// <summary>
        /// Bool and condition are handled here before System.Convert, which would not know the
        /// condition type; everything else, null included, goes to Convert.ToBoolean.
        /// </summary>
        public static bool ToBoolean(object value, IFormatProvider provider)
        {
            if (value is bool)
            {
                return (bool)value;
            }
            if (value is TelvarenCondition)
            {
                return ToBoolean((TelvarenCondition)value);
            }
            return Convert.ToBoolean(value, provider);
        }
		public static TelvarenColor ToTelvarenColor(object value)
		{
			if (value is TelvarenColor)
			{
				return (TelvarenColor)value;
			}

            // The array test comes before the null test. An empty array yields Empty, and a
            // non-empty one yields only its first color.
            if (value is TelvarenColor[])
            {
                TelvarenColor[] colors = (TelvarenColor[])value;
                if (colors.Length > 0)
                {
                    return colors[0];
                }
                return TelvarenColors.Empty;
            }
            if (value == null)
			{
				return TelvarenColors.Empty;
			}
            // Status levels without a case of their own fall to the default and become black.
            if (value is TelvarenStatusLevel)
            {
                switch((TelvarenStatusLevel)value)
                {
                case TelvarenStatusLevel.Ok:
                    return TelvarenColors.Green;
                case TelvarenStatusLevel.Warning:
                    return TelvarenColors.Yellow;
                case TelvarenStatusLevel.Error:
                    return TelvarenColors.Red;
                default:
                    return TelvarenColors.Black;
                }
            }

			if (value is string)
			{
				return TelvarenColor.Parse((string)value);
			}

			// Any other value is read as an integer color, so a long or a double passes through
			// Convert.ToInt32, and a value that is not IConvertible throws.
			return new TelvarenColor(Convert.ToInt32(value));
		}

        public static TelvarenHorizontalAlignment ToTelvarenHorizontalAlignment(object value)
        {
            if (value is TelvarenHorizontalAlignment)
            {
                return (TelvarenHorizontalAlignment)value;
		    }

            if (value == null)
            {
            	return TelvarenHorizontalAlignment.Stretch;
            }

            if (value is string)
            {
                // Matching uses ToLower, so "Left" and "LEFT" both work. A string matching no case
                // leaves the switch and reaches the throw below, as does any non-string value such
                // as an int.
                switch(((string)value).ToLower())
                {
                case "left":
                    return TelvarenHorizontalAlignment.Left;
                case "right":
                    return TelvarenHorizontalAlignment.Right;
                case "center":
                    return TelvarenHorizontalAlignment.Center;
                case "stretch":
                    return TelvarenHorizontalAlignment.Stretch;
                }
            }

			throw new InvalidCastException();
        }

        public static TelvarenHorizontalAlignment ToTelvarenHorizontalAlignment(TelvarenAlignment value)
        {
            // The horizontal part lives in the low byte: a packed 0x0201 gives 0x01.
            return (TelvarenHorizontalAlignment)(((int)value) & 0x00ff);
        }
        
        public static TelvarenVerticalAlignment ToTelvarenVerticalAlignment(object value)
        {
            if (value is TelvarenVerticalAlignment)
            {
                return (TelvarenVerticalAlignment)value;
		    }

            if (value == null)
            {
            	return TelvarenVerticalAlignment.Stretch;
            }

            if (value is string)
            {
                switch(((string)value).ToLower())
                {
                case "top":
                    return TelvarenVerticalAlignment.Top;
                case "bottom":
                    return TelvarenVerticalAlignment.Bottom;
                case "center":
                    return TelvarenVerticalAlignment.Center;
                case "stretch":
                    return TelvarenVerticalAlignment.Stretch;
                }
            }

			throw new InvalidCastException();
        }

        public static TelvarenVerticalAlignment ToTelvarenVerticalAlignment(TelvarenAlignment value)
        {
            // The vertical part is everything above the low byte: a packed 0x0201 shifted right by
            // 8 gives 0x02.
            return (TelvarenVerticalAlignment)(((int)value) >> 8);
        }

        /// <summary>
        /// This packs the two parts as the extractors above expect. Vertical 2 and horizontal 1
        /// give (2 &lt;&lt; 8) | 1 = 0x0201, or 513. Horizontal is masked to its low byte so it
        /// cannot spill into the vertical bits.
        /// </summary>
        public static TelvarenAlignment ToTelvarenAlignment(TelvarenHorizontalAlignment horizontalAlignment, TelvarenVerticalAlignment verticalAlignment)
        {
            return (TelvarenAlignment)
            (
                (((int)verticalAlignment)<<8) |
                (((int)horizontalAlignment) & 0x00ff)
            );
        }

		public static TelvarenThickness ToTelvarenThickness(object value, IFormatProvider provider)
		{
			if (value is TelvarenThickness)
			{
				return (TelvarenThickness)value;
			}

			if (value == null)
			{
				return TelvarenThickness.Empty;
			}

			// Values of other types are first formatted to text with the same provider and then
			// parsed, so a value round-trips only if its string form is one that Parse accepts.
			return TelvarenThickness.Parse(TelvarenConvert.ToString(value, provider), provider);
		}

		public static string ToString(TelvarenStatusLevel value)
		{
			return TelvarenDrawing.GetStatusText(TelvarenDrawing.StatusLevelStyle, value);
		}

		public static string ToString(object value, IFormatProvider provider)
		{
            if (value is TelvarenStatusLevel)
            {
                return ToString((TelvarenStatusLevel)value);
            }

			// IFormattable values are formatted with a null format string, which is their general
			// format, under the given provider.
			IFormattable formattable = value as IFormattable;
			if (formattable != null)
			{
				return formattable.ToString(null, provider);
			}

			return Convert.ToString(value, provider);
		}

        /// <summary>
        /// Changes the type of an object to another type, sensitive to TelvarenCore types.
        /// </summary>
        public static object ChangeType(object value, Type conversionType, IFormatProvider provider)
        {
            if (conversionType == typeof(object))
            {
                return value;
            }

            // A null headed for a value type does not return here. It falls through to the
            // converters, so null becomes Empty for color and thickness and Stretch for alignment,
            // false for bool, and an InvalidCastException for condition.
            if (value == null)
            {
                if (!conversionType.IsValueType)
                {
                    return null;
                }
            }
            else if (value.GetType() == conversionType)
            {
                return value;
            }

            if (conversionType == typeof(string))
            {
                return TelvarenConvert.ToString(value, provider);
            }

            if (conversionType == typeof(TelvarenCondition))
            {
                return TelvarenConvert.ToTelvarenCondition(value);
            }

            if (conversionType == typeof(bool))
            {
                return TelvarenConvert.ToBoolean(value, provider);
            }

            if (conversionType == typeof(TelvarenColor))
            {
                return TelvarenConvert.ToTelvarenColor(value);
            }

            if (conversionType == typeof(TelvarenHorizontalAlignment))
            {
                return TelvarenConvert.ToTelvarenHorizontalAlignment(value);
            }

            if (conversionType == typeof(TelvarenVerticalAlignment))
            {
                return TelvarenConvert.ToTelvarenVerticalAlignment(value);
            }

            if (conversionType == typeof(TelvarenThickness))
            {
                return TelvarenConvert.ToTelvarenThickness(value, provider);
            }

            // Types without a framework converter go to System.Convert, which needs the value to
            // be IConvertible.
            return Convert.ChangeType(value, conversionType, provider);
        }

        /// <summary>
        /// Convert rounds to the nearest integer with ties to even, so 2.5 becomes 2 and 3.5
        /// becomes 4, and values outside the int range throw OverflowException.
        /// </summary>
        public static int ToInt32(float value)
        {
            return Convert.ToInt32(value);
        }

        public static int ToInt32(double value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Gives 1 for true and 0 for false.
        /// </summary>
        public static byte ToByte(bool value)
        {
            return Convert.ToByte(value);
        }

        /// <summary>
        /// Any non-zero byte gives true.
        /// </summary>
        public static bool ToBoolean(byte value)
        {
            return Convert.ToBoolean(value);
        }

        public static float ToSingle(object value, IFormatProvider provider)
        {
            return Convert.ToSingle(value, provider);
        }

        public static double ToDouble(object value, IFormatProvider provider)
        {
            return Convert.ToDouble(value, provider);
        }
	}
}
