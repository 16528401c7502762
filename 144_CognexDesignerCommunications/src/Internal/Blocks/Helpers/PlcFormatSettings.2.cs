using System;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    /// <summary>
    /// Contains settings for discrete object of <see cref="FormatBufferDataDescriptionCollection"/>and <see cref="FormatBufferDataDescription"/>
    /// </summary>
    [DataContract(Name = "FormatBufferPlcFormatSettings")]    
    public class PlcFormatSettings
    {
        private string plcProtocolType;
        private bool usePlcProtocolType;
        private Endianness customEndianness;
        private bool customByteSwapping;

        /// <summary>
        /// Initializes a new instance of <see cref="PlcFormatSettings"/>.
        /// </summary>
        public PlcFormatSettings()
        {
            // The default protocol comes from the service locator, so a provider must be
            // registered before any instance is created, including during deserialization setup.
            Protocol = Locator.Current.GetInstance<IDataFormatProvider>().DefaultProtocolType.Id;
        }

        /// <summary>
        /// Plc protocol.
        /// </summary>
        [DataMember(Order = 1)]
        public string Protocol
        {
            get { return this.plcProtocolType; }
            set { this.plcProtocolType = value; }
        }

        /// <summary>
        /// Use Plc protocol.
        /// </summary>
        [DataMember(Order = 2)]
        public bool UsePlcProtocol
        {
            get { return this.usePlcProtocolType; }
            set { this.usePlcProtocolType = value; }
        }

        /// <summary>
        /// Custom Endianness.
        /// </summary>
        [DataMember(Order = 3)]
        public Endianness CustomEndianness
        {
            get { return this.customEndianness; }
            set { this.customEndianness = value; }
        }

        /// <summary>
        /// Custom byte swapping.
        /// </summary>
        [DataMember(Order = 4)]
        public bool CustomByteSwapping
        {
            get { return this.customByteSwapping; }
            set { this.customByteSwapping = value; }
        }

        /// <summary>
        /// Gets Endianness according to plc protocol type, or the custom one when the protocol allows editing it.
        /// </summary>
        public Endianness Endianness
        {
            get
            {
                // The protocol is looked up on every read, so a change to Protocol takes effect
                // the next time this is read.
                var protocolType = Locator.Current.GetInstance<IDataFormatProvider>().
                    GerProtocol(this.Protocol);

                // A protocol that fixes its endianness ignores CustomEndianness, even if a value
                // was saved for it.
                if (protocolType.EndiannessEditable)
                {
                    return this.CustomEndianness;
                }
                else
                {
                    return protocolType.DefaultEndianness;
                }
            }
        }

        /// <summary>
        /// Gets ByteSwapping according to plc protocol type, or the custom one when the protocol allows editing it.
        /// </summary>
        public bool ByteSwapping
        {
            get
            {
                var protocolType = Locator.Current.GetInstance<IDataFormatProvider>().GerProtocol(this.Protocol);

                // As with Endianness, CustomByteSwapping only counts when the protocol marks byte
                // swapping as editable.
                if (protocolType.ByteSwappingEditable)
                {
                    return this.CustomByteSwapping;
                }
                else
                {
                    return protocolType.DefaultByteSwapping;
                }
            }
        }

        /// <summary>
        /// Convert bytes according to endianness and swap bytes.
        /// </summary>
        /// <param name="byteArray">reference of byte array.</param>
        /// <param name="dataFormat">specific data format such as BitBoolean, UInt16LittleEndian.</param>
        internal void ConvertBytes(ref byte[] byteArray, IPlcDataFormat dataFormat)
        {
            // When the protocol is not used, bytes go through unchanged in wire order.
            if (!this.UsePlcProtocol)
            {
                return;
            }

            // Bytes are reversed only when the protocol order differs from this machine's order,
            // so the format reader always gets native order.
            var systemEndianness = BitConverter.IsLittleEndian ? Endianness.Little : Endianness.Big;

            if (this.Endianness != systemEndianness)
            {
                // Formats that do not apply endianness, such as single bits, keep their order even
                // when the orders differ.
                if (dataFormat.EndiannessApplied)
                {
                    // Reverse() allocates a new array, and the ref parameter passes it back to the
                    // caller.
                    byteArray = Enumerable.Reverse(byteArray).ToArray();
                }
            }

            // Swapping runs after any reversal, so it acts on bytes already in native order.
            if (ByteSwapping)
            {
                if (dataFormat.ByteSwappingApplied)
                {
                    byte[] tempArray = new byte[byteArray.Length];

                    // Each even/odd pair of neighbours trades places. For example, {1,2,3,4}
                    // becomes {2,1,4,3}.
                    for (int i = 0; i < byteArray.Length; i++)
                    {
                        if ((i % 2) == 0)
                        {
                            tempArray[i] = i + 1 < byteArray.Length ? byteArray[i + 1] : byteArray[i];
                        }
                        else
                        {
                            tempArray[i] = byteArray[i - 1];
                        }
                    }

                    byteArray = tempArray;
                }
            }
        }
    }
}
