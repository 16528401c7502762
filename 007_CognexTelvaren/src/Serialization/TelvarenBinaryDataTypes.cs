namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// The tag byte written before each value of the binary encoding.
    /// </summary>
    public enum TelvarenBinaryDataTypes : byte
    {
        Null = 0,
        Boolean = 1,
        SByte = 2,
        Byte = 3,
        Int16 = 4,
        UInt16 = 5,
        Int32 = 6,
        UInt32 = 7,
        Int64 = 8,
        UInt64 = 9,
        Single = 10,
        Double = 11,
        String = 12,
        DateTime = 13,
        Guid = 14,
        ByteString = 15,
        ExtensionObject = 22,
        Variant = 24,
        Array = 0x80,
    }
}
