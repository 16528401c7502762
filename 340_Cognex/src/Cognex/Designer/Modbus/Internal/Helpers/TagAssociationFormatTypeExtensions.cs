/*
 * Extension methods that classify tag association formats. One picks the CLR type a tag gets by
 * default for a format, and the other two say whether a format is boolean or numeric. They are
 * independent switches over the enum and share no state.
 */
using System;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
  public static class TagAssociationFormatTypeExtensions
  {
    /// <summary>
    /// UInt maps to long because its range exceeds int, while Short and UShort fit in int. Single
    /// widens to double. Any format without a case throws NotSupportedException.
    /// </summary>
    public static Type ToDefaultTagType(this TagAssociationFormatType format)
    {
      switch (format)
      {
        case TagAssociationFormatType.Boolean:
          return typeof (bool);
        case TagAssociationFormatType.Short:
        case TagAssociationFormatType.UShort:
        case TagAssociationFormatType.Int:
          return typeof (int);
        case TagAssociationFormatType.UInt:
          return typeof (long);
        case TagAssociationFormatType.Single:
        case TagAssociationFormatType.Double:
          return typeof (double);
        case TagAssociationFormatType.Ascii:
          return typeof (string);
        case TagAssociationFormatType.ByteArray:
          return typeof (byte[]);
        case TagAssociationFormatType.ShortArray:
          return typeof (short[]);
        case TagAssociationFormatType.BooleanArray:
          return typeof (bool[]);
        default:
          throw new NotSupportedException();
      }
    }

    internal static bool IsNotBooleanFormat(this TagAssociationFormatType format)
    {
      return format != TagAssociationFormatType.Boolean
        && format != TagAssociationFormatType.BooleanArray;
    }

    /// <summary>
    /// This works from an exclusion list, so any format not named below, such as Short or Double,
    /// counts as numeric.
    /// </summary>
    internal static bool IsNumericFormat(this TagAssociationFormatType format)
    {
      switch (format)
      {
        case TagAssociationFormatType.Boolean:
        case TagAssociationFormatType.Ascii:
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
