/*
 * Base contract for what starts a task, carrying only an Enabled flag, with subtypes registered
 * for polymorphic serialization.
 */
using System;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    /// <summary>
    /// KnownType lets the data contract serializer accept each subtype where the base type is
    /// declared, and the ProtoInclude tags 15 to 18 mark the subtype in protobuf data, so they must
    /// stay fixed and distinct from member numbers.
    /// </summary>
    [KnownType(typeof(TimerGenerator))]
    [KnownType(typeof(ContinuousEventGenerator))]
    [KnownType(typeof(SingleEventGenerator))]
    [KnownType(typeof(MultiEventGenerator))]
    [DataContract]
    [ProtoBuf.ProtoInclude(16, typeof(ContinuousEventGenerator))]
    [ProtoBuf.ProtoInclude(17, typeof(MultiEventGenerator))]
    [ProtoBuf.ProtoInclude(18, typeof(TimerGenerator))]
    [ProtoBuf.ProtoInclude(15, typeof(SingleEventGenerator))]
    public class TaskStartGenerator
    {
        public TaskStartGenerator()
        {
            
        }

        [DataMember(Order = 1)]
        public Boolean Enabled { get; set; }
    }

    [DataContract]
    public class ContinuousEventGenerator : TaskStartGenerator
    {
        public ContinuousEventGenerator()
        {
            
        }

        [DataMember(Order = 3)]
        public int MillisecondDelay { get; set; }
    }
}
