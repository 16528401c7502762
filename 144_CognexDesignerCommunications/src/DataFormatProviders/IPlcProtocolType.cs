namespace Cognex.Designer.Communications.DataFormatProviders
{
    /// <summary>
    /// Contract for one controller protocol type. It supplies the starting byte order and byte
    /// swapping for a connection, and says whether the user may change either; the Editable flags
    /// gate the UI, not the values.
    /// </summary>
    public interface IPlcProtocolType
    {
        
        /// <summary>
        ///ProtocolName
        ///</summary>
        string ProtocolName { get; }
        
        /// <summary>
        /// Byte order a new connection starts with; when EndiannessEditable is false this is the
        /// only order offered.
        /// </summary>
        Cognex.Designer.Communications.Internal.Endianness DefaultEndianness { get; }
        
        /// <summary>
        ///EndiannessEditable
        ///</summary>
        bool EndiannessEditable { get; }
        
        /// <summary>
        ///DefaultByteSwapping
        ///</summary>
        bool DefaultByteSwapping { get; }
        
        /// <summary>
        ///ByteSwappingEditable
        ///</summary>
        bool ByteSwappingEditable { get; }
        
        /// <summary>
        ///Id
        ///</summary>
        string Id { get; }
    }
}
