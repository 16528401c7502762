/*
 * Three enums choose the negative sign, its side and the decimal separator; zero, the default, is
 * System_Defined in each.
 */
namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    public enum NegativeSignType
    {
        System_Defined = 0,
        Minus = 1
    }

    public enum NegativeSignSide
    {
        System_Defined = 0,
        Prefix = 1,
        Suffix = 2
    }

    public enum DecimalSeparatorType
    {
        System_Defined = 0,
        Point = 1,
        Comma = 2
    }
}
