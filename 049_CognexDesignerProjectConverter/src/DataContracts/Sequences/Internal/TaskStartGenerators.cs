/*
 * Defines the base contract for what starts a task, which carries an Enabled flag, and a timer
 * generator that adds an interval.
 */
using System.Runtime.Serialization;
using ProtoBuf;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    /// <summary>
    /// KnownType names four subtypes for the data contract serializer, and ProtoInclude gives each
    /// one a fixed protobuf-net field number from 15 to 18.
    /// </summary>
    [DataContract]
    [ProtoInclude(15, typeof(SingleEventGenerator))]
    [KnownType(typeof(TimerGenerator))]
    [KnownType(typeof(SingleEventGenerator))]
    [KnownType(typeof(MultiEventGenerator))]
    [ProtoInclude(16, typeof(ContinuousEventGenerator))]
    [KnownType(typeof(ContinuousEventGenerator))]
    [ProtoInclude(17, typeof(MultiEventGenerator))]
    [ProtoInclude(18, typeof(TimerGenerator))]
    public class TaskStartGenerator
    {
        [DataMember(Order = 1)]
        public bool Enabled { get; set; }
    }

    [DataContract]
    public class TimerGenerator : TaskStartGenerator
    {
        [DataMember(Order = 2)]
        public int Interval { get; set; }
    }
}
