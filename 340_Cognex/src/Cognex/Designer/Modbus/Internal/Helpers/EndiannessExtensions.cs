/*
 * IsDifferent reports whether a configured byte order needs conversion: it is true only when the
 * setting is not Default and differs from the machine's BitConverter order.
 */
using System;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    static class EndiannessExtensions
    {
        internal static bool IsDifferent(this Endianness endianness)
        {
            Endianness applicationEndianness = BitConverter.IsLittleEndian ? Endianness.Little : Endianness.Big; // mended: the enum names these Little and Big
            return endianness != Endianness.Default && endianness != applicationEndianness;
        }
    }
}
