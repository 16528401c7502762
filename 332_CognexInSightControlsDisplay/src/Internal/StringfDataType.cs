/*
 * Lists the conversions a formatted field can use: signed, unsigned, hex, octal, floating point,
 * scientific, character or string.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public enum StringfDataType
    {
        Integer,

        UnsignedInteger,

        IntegerHexLowerCase,

        IntegerHexUpperCase,

        IntegerOctal,

        FloatingPoint,

        ScientificNotation,

        Character,

        String,
    }
}
