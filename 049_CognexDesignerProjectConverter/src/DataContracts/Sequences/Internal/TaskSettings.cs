/*
 * Holds a task's garbage collection settings: a collection frequency, a dynamic-collection switch,
 * low and high memory-use thresholds and an overall enabled flag. The first four are marked
 * IsRequired, so the data contract serializer fails on input that lacks any of them.
 */
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
// (a using of Cognex.Designer.ProjectConverter.DataContracts.Core.PinCollection dropped: no part holds it, nothing here uses it)
using ProtoBuf;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    [DataContract]
    public sealed class TaskSettings
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int GarbageCollectionFrequency { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public bool EnableDynamicGarbageCollection { get; set; }

        /// <summary>
        /// As a byte, each threshold is limited to the range 0 to 255.
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public byte LowMemoryUseThreshold { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public byte HighMemoryUseThreshold { get; set; }

        /// <summary>
        /// This member is not required, so input without it still deserializes and the flag stays
        /// false.
        /// </summary>
        [DataMember(Order = 10)]
        public bool GarbageCollectionEnabled { get; set; }
    }
}
