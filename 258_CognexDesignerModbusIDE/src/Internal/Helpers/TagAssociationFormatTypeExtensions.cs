namespace Cognex.Designer.Modbus.IDE.Internal.Helpers
{
    using TagAssociationFormatType = Cognex.Designer.Modbus.Internal.Helpers.TagAssociationFormatType;

    internal static class TagAssociationFormatTypeExtensions
    {
        #region Methods
        /// <summary>
        /// Only the string formats are variable-sized; every other format counts as fixed.
        /// </summary>
        internal static bool IsFixSized(this TagAssociationFormatType format)
        {
            switch (format)
            {
                case TagAssociationFormatType.String:
                case TagAssociationFormatType.StringBCDLowByteFirst:
                case TagAssociationFormatType.StringBCDHighByteFirst:
                case TagAssociationFormatType.StringSelfDetect:
                    return false;
                default:
                    return true;
            }
        }
        /// <summary>
        /// Size is counted in registers, for example Double is 4 and Int32 is 2. Any format not
        /// listed, including the string formats, throws, so call this only when IsFixSized is true.
        /// </summary>
        internal static int SizeInUnits(this TagAssociationFormatType format)
        {
            switch (format)
            {
                case TagAssociationFormatType.Bit:
                    return 1;
                case TagAssociationFormatType.Double:
                    return 4;
                case TagAssociationFormatType.Int32:
                    return 2;
                case TagAssociationFormatType.Int16:
                    return 1;
                case TagAssociationFormatType.Float:
                    return 2;
                case TagAssociationFormatType.UInt32:
                    return 2;
                case TagAssociationFormatType.UInt16:
                    return 1;
                default:
                    throw new System.NotSupportedException();
            }
        }
        #endregion
    }
}
