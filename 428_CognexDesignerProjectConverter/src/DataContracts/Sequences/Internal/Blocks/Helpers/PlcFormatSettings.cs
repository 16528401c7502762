/*
 * Data contract holding the protocol and byte-order options for a formatted buffer; the buffer
 * description collection references it.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.Blocks.Helpers;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.Blocks.Helpers
{
    [DataContract(Name = "FormatBufferPlcFormatSettings")]
    public class PlcFormatSettings
    {
        public PlcFormatSettings()
        {
            
        }

        /// <summary>
        /// Order values 1 to 4 fix the member sequence in the serialized form, so keep them
        /// unchanged for stored settings to read back.
        /// </summary>
        [DataMember(Order = 1)]
        public ProtocolType Protocol { get; set; }

        [DataMember(Order = 2)]
        public bool UsePlcProtocol { get; set; }

        [DataMember(Order = 3)]
        public Endianness CustomEndianness { get; set; }

        [DataMember(Order = 4)]
        public bool CustomByteSwapping { get; set; }
    }
}
