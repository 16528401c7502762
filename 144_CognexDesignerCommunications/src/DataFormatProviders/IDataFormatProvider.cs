namespace Cognex.Designer.Communications.DataFormatProviders
{
    /// <summary>
    ///Interface to describe a class that provides all supported data representation formats and protocol types for PLC to PC communication.
    ///</summary>
    public interface IDataFormatProvider
    {
        
        /// <summary>
        ///Property to get all supported data formats
        ///</summary>
        System.Collections.Generic.IEnumerable<Cognex.Designer.Communications.DataFormatProviders.IPlcDataFormat> SupportedDataFormats { get; }
        
        /// <summary>
        ///Property to get all supported protocol types
        ///</summary>
        System.Collections.Generic.IEnumerable<Cognex.Designer.Communications.DataFormatProviders.IPlcProtocolType> SupportedPlcProtocoltTypes { get; }
        
        /// <summary>
        ///Property to get the default data format
        ///</summary>
        Cognex.Designer.Communications.DataFormatProviders.IPlcDataFormat DefaultDataFormat { get; }
        
        /// <summary>
        ///Gets the format with the specified id
        ///</summary>
        Cognex.Designer.Communications.DataFormatProviders.IPlcDataFormat GetFormat(string id);
        
        /// <summary>
        ///Gets the protocol type with the specified id
        ///</summary>
        Cognex.Designer.Communications.DataFormatProviders.IPlcProtocolType GerProtocol(string id);
        
        /// <summary>
        /// Protocol type a provider falls back to when none is chosen, mirroring DefaultDataFormat
        /// for data formats. Callers can compare it with the entries of SupportedPlcProtocoltTypes
        /// and look it up again by Id through GerProtocol, so its Id should stay unique within that
        /// list.
        /// </summary>
        Cognex.Designer.Communications.DataFormatProviders.IPlcProtocolType DefaultProtocolType { get; }
    }
}
