/*
 * Data contracts describing a formatted buffer: a collection holds an array length, the PLC format
 * settings and a list of item descriptions, each giving a named value's type, position and state.
 */
using System;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.Blocks.Helpers;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.Blocks.Helpers
{
    /// <summary>
    /// The contract Name, not the class name, is what appears in serialized data, so changing it
    /// stops existing data from matching.
    /// </summary>
    [DataContract(Name = "FormatBufferDataDescription")]
    public class DataDescription
    {
        public DataDescription()
        {
            
        }

        [DataMember(Order = 1)]
        public String Name { get; set; }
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
        public Boolean ShowAsPin { get; set; }
    }

    [DataContract(Name = "FormatBufferDataDescriptionCollection")]
    public class DataDescriptionCollection
    {
        [DataMember(Order = 1)]
        public int ArrayLength { get; set; }

        [DataMember(Order = 2)]
        public PlcFormatSettings PlcFormatSettings { get; set; }
        
        /// <summary>
        /// No initializer sets the list, so it is null until it is assigned or supplied by the
        /// data.
        /// </summary>
        [DataMember(Order = 3)]
        public List<DataDescription> InnerList { get; set; }
    }   
}
