/*
 * Holds serialized settings that decide how a field's bytes are reordered before decoding. The
 * four stored members hold the protocol id and the user's choices. Endianness and ByteSwapping
 * look up the protocol through the service locator on every read and use the custom value only
 * where the protocol marks it editable. ChangeDataTo applies the result in order: first reversal,
 * then pairwise swapping.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    /// <summary>
    /// The plc format settings
    /// </summary>
    [DataContract(Name = "FormatBufferPlcFormatSettings")]
    public class PlcFormatSettings
    {
        string protocol;
        bool usePlcProtocol;
        bool byteSwapping;
        Endianness customEndianness;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlcFormatSettings"/> class.
        /// </summary>
        public PlcFormatSettings()
        {
            // DataContractSerializer does not run constructors, so a deserialized instance gets
            // its protocol only from the stored data.
            protocol = Locator.Current.GetInstance<IDataFormatProvider>().DefaultProtocolType.Id;
        }

        /// <summary>
        /// Gets the protocol
        /// </summary>
        [DataMember(Order = 1)]
        public string Protocol
        {
            get => protocol;
            set => protocol = value;
        }

        /// <summary>
        /// Gets the use plc protocol
        /// </summary>
        [DataMember(Order = 2)]
        public bool UsePlcProtocol
        {
            get => usePlcProtocol;
            set => usePlcProtocol = value;
        }

        /// <summary>
        /// Gets the custom endianness
        /// </summary>
        [DataMember(Order = 3)]
        public Endianness CustomEndianness
        {
            get => customEndianness;
            set => customEndianness = value;
        }

        /// <summary>
        /// Gets the custom byte swapping
        /// </summary>
        [DataMember(Order = 4)]
        public bool CustomByteSwapping
        {
            get => byteSwapping;
            set => byteSwapping = value;
        }

        /// <summary>
        /// Gets the endianness.
        /// </summary>
        public Endianness Endianness
        {
            get
            {
                // The cast throws InvalidCastException if the provider returns a protocol that
                // does not implement IPlcProtocolType.
                var protocol = (IPlcProtocolType)Locator.Current.GetInstance<IDataFormatProvider>().GerProtocol(Protocol);

                return protocol.EndiannessEditable
                    ? CustomEndianness
                    : protocol.DefaultEndianness;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [byte swapping].
        /// </summary>
        public bool ByteSwapping
        {
            get
            {
                var protocol = (IPlcProtocolType)Locator.Current.GetInstance<IDataFormatProvider>().GerProtocol(Protocol);

                if (protocol.ByteSwappingEditable)
                    return CustomByteSwapping;

                return protocol.DefaultByteSwapping;
            }
        }

        internal void ChangeDataTo(ref byte[] data, IPlcDataFormat dataFormat)
        {
            // When the PLC protocol is off, the bytes are left exactly as copied.
            if (!UsePlcProtocol)
                return;

            var machineEndianness = BitConverter.IsLittleEndian
                ? Endianness.LittleEndian
                : Endianness.BigEndian;

            // For example, with a big-endian protocol on a little-endian machine, bytes 01 02 03
            // 04 become 04 03 02 01, but only for formats that accept endianness.
            if (Endianness != machineEndianness)
            {
                if (dataFormat.EndiannessApplied)
                    data = data.Reverse().ToArray();
            }

            if (!ByteSwapping)
                return;

            if (!dataFormat.ByteSwappingApplied)
                return;

            // Adjacent bytes are swapped in pairs, and an odd trailing byte stays where it is. For
            // example, 01 02 03 04 05 becomes 02 01 04 03 05. This step runs after any reversal,
            // so the two steps can combine.
            var result = new byte[data.Length];

            for (int i = 0; i < data.Length; i++)
            {
                if (i % 2 == 0)
                    result[i] = i + 1 < data.Length ? data[i + 1] : data[i];
                else
                    result[i] = data[i - 1];
            }

            data = result;
        }
    }
}
