/*
 * Value formats a tag can be associated with: single bits, 16- and 32-bit integers signed and
 * unsigned, 32- and 64-bit floating point, ASCII text, and byte, short and bit arrays.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    public enum TagAssociationFormatType
    {
        /// <summary>
        /// Boolean is value 0, so an unset field of this type holds it.
        /// </summary>
        [DisplayName("Single bit")]
        Boolean,

        [DisplayName("16-bit signed integer")]
        Short,

        [DisplayName("16-bit unsigned integer")]
		UShort,
		
        [DisplayName("32-bit signed integer")]
        Int,

        [DisplayName("32-bit unsigned integer")]
        UInt,

        [DisplayName("32-bit floating point")]
        Single,

        [DisplayName("64-bit floating point")]
        Double,
        
        [DisplayName("ASCII Text")]
        Ascii,

        [DisplayName("Byte Array")]
        ByteArray,

        [DisplayName("Short Array")]
        ShortArray,

        [DisplayName("Bit Array")]
        BooleanArray,
    }
}
