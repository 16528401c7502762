/*
 * Defines the data contracts of a format buffer. Each DataDescription gives one field's name, data
 * type, offset, length, bit address, stored value and whether it shows as a pin. A
 * DataDescriptionCollection groups these with an array length and PlcFormatSettings, which hold a
 * protocol, a PLC-protocol switch, a custom endianness and byte swapping.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.PinCollection;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.Blocks.Helpers
{
    /// <summary>
    /// The serializer writes the contract Name, not the class name, so renaming the class leaves
    /// the stored format unchanged.
    /// </summary>
    [DataContract(Name = "FormatBufferDataDescription")]
    public class DataDescription
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public DataType Type { get; set; }

        [DataMember(Order = 3)]
        public int Offset { get; set; }

        [DataMember(Order = 4)]
        public int Length { get; set; }

        [DataMember(Order = 5)]
        public int BitAddress { get; set; }

        [DataMember(Order = 6)]
        public DataState ValueState { get; set; }

        [DataMember(Order = 7)]
        public bool ShowAsPin { get; set; }
    }

    [DataContract(Name = "FormatBufferDataDescriptionCollection")]
    public class DataDescriptionCollection
    {
        /// <summary>
        /// When built with the constructor, InnerList starts as an empty list rather than null.
        /// </summary>
        public DataDescriptionCollection()
        {
            InnerList = new List<DataDescription>();
        }

        [DataMember(Order = 1)]
        public int ArrayLength { get; set; }

        [DataMember(Order = 2)]
        public PlcFormatSettings PlcFormatSettings { get; set; }

        [DataMember(Order = 3)]
        public List<DataDescription> InnerList { get; set; }
    }

    [DataContract(Name = "FormatBufferPlcFormatSettings")]
    public class PlcFormatSettings
    {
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
