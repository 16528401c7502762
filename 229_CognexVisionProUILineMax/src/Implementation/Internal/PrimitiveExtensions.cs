using System;
using System.Globalization;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Simplifies working with primitives that are provided as <see cref="object"/> instances.</summary>
    internal static class PrimitiveExtensions
    {
        /// <summary>Determines whether it is possible to safely convert the type of the provided value .</summary>
        /// <param name="value">Value whose type is to be provided.</param>
        /// <returns>True if the value can be treated as a primitive.</returns>
        /// <exception cref="ArgumentNullException">Value of <paramref name="value"/> is null.</exception>
        public static bool CanUnbox(this Type value)
        {
            // The accepted set is exactly the types the three Unbox overloads handle. Decimal,
            // Char, Boolean and String give false.
            switch (Type.GetTypeCode(value))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Extracts the primitive value of the proided signed type.</summary>
        /// <param name="value">An instance of one of the signed primitives.</param>
        /// <param name="unboxed">A signed long if the types convert safely.</param>
        /// <returns>True when the conversion is successful, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Value of <paramref name="value"/> is null.</exception>
        public static bool Unbox(this object value, out long unboxed)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                // Each case unboxes to the exact boxed type before widening. Casting a boxed int
                // straight to long would throw InvalidCastException.
                case TypeCode.SByte:
                    unboxed = (sbyte)value; return true;
                case TypeCode.Int16:
                    unboxed = (short)value; return true;
                case TypeCode.Int32:
                    unboxed = (int)value; return true;
                case TypeCode.Int64:
                    unboxed = (long)value; return true;
                default:
                    unboxed = 0; return false;
            }
        }

        /// <summary>Extracts the primitive value of the proided unsigned type.</summary>
        /// <param name="value">An instance of one of the unsigned primitives.</param>
        /// <param name="unboxed">An unsigned long if the types convert safely.</param>
        /// <returns>True when the conversion is successful, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Value of <paramref name="value"/> is null.</exception>
        public static bool Unbox(this object value, out ulong unboxed)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                // Unsigned types are handled only here, so Unbox(out long) leaves byte to this
                // overload.
                case TypeCode.Byte:
                    unboxed = (byte)value; return true;
                case TypeCode.UInt16:
                    unboxed = (ushort)value; return true;
                case TypeCode.UInt32:
                    unboxed = (uint)value; return true;
                case TypeCode.UInt64:
                    unboxed = (ulong)value; return true;
                default:
                    unboxed = 0; return false;
            }
        }

        /// <summary>Extracts the primitive value of the proided floating point type.</summary>
        /// <param name="value">An instance of one of the floating point primitives.</param>
        /// <param name="unboxed">A double if the types convert safely.</param>
        /// <returns>True when the conversion is successful, false otherwise.</returns>
        /// <exception cref="ArgumentNullException">Value of <paramref name="value"/> is null.</exception>
        public static bool Unbox(this object value, out double unboxed)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                // A float is widened exactly, so 0.1f arrives as about 0.100000001490116, not 0.1.
                case TypeCode.Single:
                    unboxed = (float)value; return true;
                case TypeCode.Double:
                    unboxed = (double)value; return true;
                default:
                    unboxed = 0d; return false;
            }
        }
        
        /// <summary>Identifies if the <see cref="System.Double"/> represented by the provided
        /// string.</summary>
        /// <param name="src">A string that may or may not represent a <see cref="System.Double"/>.  If null,
        /// returns FALSE.</param>
        /// <param name="dest">A <see cref="System.Double"/> that represents the same value as the string if
        /// the conversion succeeds.  If the conversion fails or the string was null, the target will be set
        /// to 0.</param>
        /// <returns>TRUE if the string represents a <see cref="System.Double"/>, FALSE if it does
        /// not.</returns>
        public static bool TryParse(string src, out double dest)
        {
            // The current culture is tried first and wins whenever it parses. A null string fails
            // both attempts and leaves dest at 0.
            if (double.TryParse(src, System.Globalization.NumberStyles.Float, NumberFormatInfo.CurrentInfo, out dest))
            {
                return true;
            }

            // Exponential Notation omits digit-separator and variations in digit-separator are
            // permitted such as "," and "."
            if (double.TryParse(src, System.Globalization.NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dest))
            {
                return true;
            }

            return false;
        }
    }
}
