/*
 * Data contract whose only serialized member is one SequenceItem, so a single item can be
 * serialized as a unit.
 */
using System.Runtime.Serialization;

using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.IDE.Internal.Actions
{
    [DataContract]
    public class SequenceItemDescriptor
    {
        [DataMember(Order = 1)]
        public SequenceItem SequenceItem { get; set; }
    }
}
