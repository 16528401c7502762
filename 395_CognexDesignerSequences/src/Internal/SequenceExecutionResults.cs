/*
 * Holds the outcome of one sequence run as a serializable BlockStatus, adding a break value, a
 * completion flag and a partial-run flag whose setters only this assembly can use.
 */
using System.Runtime.Serialization;

using JetBrains.Annotations;

using Newtonsoft.Json;

namespace Cognex.Designer.Sequences.Internal
{
    [DataContract(Name = "SequenceExecutionResults")]
    public sealed class SequenceExecutionResults : BlockStatus
    {
        /// <summary>
        /// This parameterless constructor lets Json.NET create the object before filling its
        /// members during deserialization.
        /// </summary>
        [JsonConstructor]
        [UsedImplicitly]
        internal SequenceExecutionResults()
        {
        }

        internal SequenceExecutionResults(IBlock sequence)
            : base(sequence)
        {
        }

        [DataMember]
        public double ExecutionBreak { get; internal set; }

        [DataMember]
        public bool IsComplete { get; internal set; }

        [DataMember]
        public bool PartialRun { get; internal set; }
    }
}
