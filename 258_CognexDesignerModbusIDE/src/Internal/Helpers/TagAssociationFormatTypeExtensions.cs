/*
 * Size rules for tag association formats, used by the row view model to derive Count. IsFixSized
 * separates the variable-length formats (Ascii and the three array formats), whose unit count the
 * user chooses, from every other format. SizeInUnits gives the number of units a fixed-sized
 * format occupies.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.Helpers
{
    using TagAssociationFormatType = Cognex.Designer.Modbus.Internal.Helpers.TagAssociationFormatType;

    internal static class TagAssociationFormatTypeExtensions
    {
        #region Methods
        internal static bool IsFixSized(this TagAssociationFormatType format)
        {
            switch (format)
            {
                case TagAssociationFormatType.Ascii:
                case TagAssociationFormatType.ByteArray:
                case TagAssociationFormatType.ShortArray:
                case TagAssociationFormatType.BooleanArray:
                    return false;
                default:
                    return true;
            }
        }
        /// <summary>
        /// Example: Double takes 4 units; Int, UInt and Single take 2; Short, UShort and Boolean
        /// take 1. Any other format, including the four variable-length ones, throws
        /// NotSupportedException, so call this only when IsFixSized is true.
        /// </summary>
        internal static int SizeInUnits(this TagAssociationFormatType format)
        {
            switch (format)
            {
                case TagAssociationFormatType.Boolean:
                    return 1;
                case TagAssociationFormatType.Double:
                    return 4;
                case TagAssociationFormatType.Int:
                    return 2;
                case TagAssociationFormatType.Short:
                    return 1;
                case TagAssociationFormatType.Single:
                    return 2;
                case TagAssociationFormatType.UInt:
                    return 2;
                case TagAssociationFormatType.UShort:
                    return 1;
                default:
                    throw new System.NotSupportedException();
            }
        }
        #endregion
    }
}
