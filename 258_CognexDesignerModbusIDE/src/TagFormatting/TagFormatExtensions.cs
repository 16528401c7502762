/*
 * Extension methods on TagAssociationFormatType that report whether a format is supported and how
 * many bytes it uses.
 */
using Cognex.Designer.Modbus.Internal.Helpers;
using System;

namespace TagFormatting
{
    static class TagFormatExtensions
    {
        /// <summary>
        /// Returns true for exactly the seven formats that GetByteCount handles. Calling this first
        /// avoids that method's exception.
        /// </summary>
        internal static bool IsSupportedFormat(this TagAssociationFormatType a) 
        { 
            switch (a)
            {
                case TagAssociationFormatType.Automatic:
                case TagAssociationFormatType.Binary:
                case TagAssociationFormatType.Double:
                case TagAssociationFormatType.Hex:
                case TagAssociationFormatType.IP:
                case TagAssociationFormatType.ASCII:
                case TagAssociationFormatType.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps each supported format to a fixed count. For example, Decimal gives 4, Hex gives 2
        /// and Binary gives 1.
        /// </summary>
        internal static int GetByteCount(this TagAssociationFormatType a)
        {
            switch (a)
            {
                case TagAssociationFormatType.Automatic:
                    return 1;
                case TagAssociationFormatType.Decimal:
                    return 4;
                case TagAssociationFormatType.Hex:
                    return 2;
                case TagAssociationFormatType.Binary:
                    return 1;
                case TagAssociationFormatType.ASCII:
                    return 2;
                case TagAssociationFormatType.IP:
                    return 2;
                case TagAssociationFormatType.Double:
                    return 1;
                // Any format outside the seven handled ones throws NotSupportedException instead
                // of returning a default.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
