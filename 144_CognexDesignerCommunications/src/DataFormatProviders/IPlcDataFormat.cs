namespace Cognex.Designer.Communications.DataFormatProviders
{
    using System;
    
    
    /// <summary>
    /// Contract for one controller data format: its name on the controller side, the pin and UI
    /// types it maps to, how it may be edited, and how values convert to and from raw bytes.
    /// ConvertToByteArray and ReadFromByteArray take the same bitAddress so a value read back lines
    /// up with the bits it was written to.
    /// </summary>
    public interface IPlcDataFormat
    {
        
        /// <summary>
        ///PlcTypeName
        ///</summary>
        string PlcTypeName { get; }
        
        /// <summary>
        ///GeneratedPinType
        ///</summary>
        System.Type GeneratedPinType { get; }
        
        /// <summary>
        ///UiType
        ///</summary>
        System.Type UiType { get; }
        
        /// <summary>
        ///TypeEditorId
        ///</summary>
        string TypeEditorId { get; }
        
        /// <summary>
        ///DefaultByteLengthInPlc
        ///</summary>
        int DefaultByteLengthInPlc { get; }
        
        /// <summary>
        ///BitAddressEditable
        ///</summary>
        bool BitAddressEditable { get; }
        
        /// <summary>
        ///LengthEditable
        ///</summary>
        bool LengthEditable { get; }
        
        /// <summary>
        ///EditableInUI
        ///</summary>
        bool EditableInUI { get; }
        
        /// <summary>
        ///IsNullAccepted
        ///</summary>
        bool IsNullAccepted { get; }
        
        /// <summary>
        ///EndiannessApplied
        ///</summary>
        bool EndiannessApplied { get; }
        
        /// <summary>
        ///ByteSwappingApplied
        ///</summary>
        bool ByteSwappingApplied { get; }
        
        /// <summary>
        ///IsConversionLossless - Is this a representation format that can be converted from/to .NET Double without any data loss? This usually means that machine doubleprecision floats are used.
        ///</summary>
        bool IsConversionLossless { get; }
        
        /// <summary>
        ///Id
        ///</summary>
        string Id { get; }
        
        /// <summary>
        ///Returns the value converted to a byte array with the converter.
        ///</summary>
        byte[] ConvertToByteArray(object value, int bitAddress);
        
        /// <summary>
        ///Converts the byte array to a legit value. Returned in ObjectArray for convenience, you'll have to create an array sometimes.
        ///</summary>
        object ReadFromByteArray(byte[] value, int bitAddress);
        
        /// <summary>
        ///Throws Exceptions.CommunicationProtocolConfigException if the value does not fit its designated spot with the given length. Note: Use a bitAddress if applicable
        ///</summary>
        void VerifyDataBounds(object valueToSet);
    }
}
