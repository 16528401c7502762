/*
 * Abstract base for configurable sequence blocks, holding a nested data contract that records one
 * block property's name and its pin and tag flags.
 */
using System;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences
{
    public abstract class ConfigurableBlock
    {
        protected ConfigurableBlock()
        {
            
        }

        /// <summary>
        /// Each role (input pin, output pin, tag) has a matching enabled flag, and the Order values
        /// fix member order in the serialized form, so renumbering them stops existing data from
        /// reading back.
        /// </summary>
        [DataContract]
        public class BlockPropertyDefinition
        {
            [DataMember(Order = 1)]
            public String Name { get; set; }
            [DataMember(Order = 2)]
            public Boolean IsInputPin { get; set; }
            [DataMember(Order = 3)]
            public Boolean IsOutputPin { get; set; }
            [DataMember(Order = 4)]
            public Boolean IsTag { get; set; }
            [DataMember(Order = 5)]
            public Boolean IsInputEnabled { get; set; }
            [DataMember(Order = 6)]
            public Boolean IsOutputEnabled { get; set; }
            [DataMember(Order = 7)]
            public Boolean IsTagEnabled { get; set; }
        }
    }
}
