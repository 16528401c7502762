namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// The record types that a trace channel passes to the native trace library with each record:
    /// the type of the payload that follows the record header.
    /// </summary>
    public enum TelvarenDataElementType : short
    {
        /// <summary>The record text is UTF-8.</summary>
        TextUtf8 = 176,
        /// <summary>A 4-byte status code (HRESULT) with the record text.</summary>
        OleStatus = 189,
        /// <summary>A block of bytes.</summary>
        ByteArray = 16388
    }
}
