/*
 * Describes each TagAssociationFormatType in two ways: which tag type a new tag defaults to, and
 * whether ApplyDataFormat may swap bytes inside registers or reverse the register order.
 */
using System;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    public static class TagAssociationFormatTypeExtensions
    {
        /// <summary>
        /// Numeric formats widen to a type that holds their full range: Single becomes double,
        /// Short, UShort and Int become int, and UInt becomes long because its maximum of
        /// 4294967295 exceeds int. Formats not listed throw NotSupportedException.
        /// </summary>
        public static Type ToDefaultTagType(this TagAssociationFormatType format)
        {
            switch (format)
            {
                case TagAssociationFormatType.Ascii:
                    return typeof(string);
                case TagAssociationFormatType.Boolean:
                    return typeof(bool);
                case TagAssociationFormatType.BooleanArray:
                    return typeof(bool[]);
                case TagAssociationFormatType.ByteArray:
                    return typeof(byte[]);
                case TagAssociationFormatType.Single:
                case TagAssociationFormatType.Double:
                    return typeof(double);
                case TagAssociationFormatType.Short:
                case TagAssociationFormatType.UShort:
                case TagAssociationFormatType.Int:
                    return typeof(int);
                case TagAssociationFormatType.ShortArray:
                    return typeof(short[]);
                case TagAssociationFormatType.UInt:
                    return typeof(long);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Every format except the two boolean ones follows the server's byte-swap setting; boolean
        /// bits are addressed by BitOffset on the raw register.
        /// </summary>
        internal static bool IsByteSwappingApplied(this TagAssociationFormatType format)
        {
            switch (format)
            {
                case TagAssociationFormatType.Boolean:
                case TagAssociationFormatType.BooleanArray:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Register-order reversal applies to the numeric scalar formats and to any value not
        /// listed here; text, raw bytes, short arrays and booleans keep their register order.
        /// </summary>
        internal static bool IsEndiannessApplied(this TagAssociationFormatType format)
        {
            switch (format)
            {
                case TagAssociationFormatType.Ascii:
                case TagAssociationFormatType.Boolean:
                case TagAssociationFormatType.BooleanArray:
                case TagAssociationFormatType.ByteArray:
                case TagAssociationFormatType.ShortArray:
                    return false;
                default:
                    return true;
            }
        }
    }
}
