/*
 * Declares an abstract base class with only a protected constructor, plus a nested data contract
 * that records one named block property and six flags: whether it is an input pin, an output pin
 * or a tag, and whether each of those is enabled.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences
{
    public abstract class ConfigurableBlock
    {
        protected ConfigurableBlock()
        {
        }
        [DataContract]
        public class BlockPropertyDefinition
        {
            /// <summary>
            /// The DataMember Order values fix the element sequence the DataContractSerializer
            /// writes and expects, so renumbering them changes the serialized layout.
            /// </summary>
            [DataMember(Order = 1)]
            public string Name { get; set; }
            [DataMember(Order = 2)]
            public bool IsInputPin { get; set; }
            [DataMember(Order = 3)]
            public bool IsOutputPin { get; set; }
            [DataMember(Order = 4)]
            public bool IsTag { get; set; }
            [DataMember(Order = 5)]
            public bool IsInputEnabled { get; set; }
            [DataMember(Order = 6)]
            public bool IsOutputEnabled { get; set; }
            [DataMember(Order = 7)]
            public bool IsTagEnabled { get; set; }
        }
    }
}
