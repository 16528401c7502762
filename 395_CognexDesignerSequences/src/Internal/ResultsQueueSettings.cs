/*
 * Holds the serializable settings for a results queue: whether passing and failing results are
 * added, and the queue size.
 */
namespace Cognex.Designer.Sequences.Internal
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The explicit contract name keeps the serialized name fixed even if the class is renamed.
    /// </summary>
    [DataContract(Name = "ResultsQueueSettings")]
    public class ResultsQueueSettings
    {
        #region Data members

        [DataMember]
        public bool AddPassResults { get; set; }

        [DataMember]
        public bool AddFailResults { get; set; }

        [DataMember]
        public int QueueSize { get; set; }

        #endregion Data members
    }
}
