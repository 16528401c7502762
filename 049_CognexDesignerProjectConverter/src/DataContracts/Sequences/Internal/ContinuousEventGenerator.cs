/*
 * Extends TaskStartGenerator with an integer delay in milliseconds, serialized at order 3 after
 * the base class's own members.
 */
using System.Runtime.Serialization;

using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    [DataContract]
    public class ContinuousEventGenerator : TaskStartGenerator
    {
        [DataMember(Order = 3)]
        public int MillisecondDelay { get; set; }
    }
}
