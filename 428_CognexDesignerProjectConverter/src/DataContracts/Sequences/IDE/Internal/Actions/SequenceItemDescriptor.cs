/*
 * Wraps one SequenceItem as the only serialized member of a data contract descriptor.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.IDE.Internal.Actions
{
    [DataContract]
    public class SequenceItemDescriptor
    {
        [DataMember(Order = 1)]
        public SequenceItem SequenceItem { get; set; }
    }
}
