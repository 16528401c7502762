/*
 * Extends TaskStartGenerator with an event source and an event name, two strings serialized at
 * orders 2 and 3 in that sequence.
 */
using System.Runtime.Serialization;

using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    [DataContract]
    public class SingleEventGenerator : TaskStartGenerator
    {
        [DataMember(Order = 2)]
        public string EventSource { get; set; }

        [DataMember(Order = 3)]
        public string EventName { get; set; }
    }
}
