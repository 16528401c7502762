/*
 * Holds job-completed output settings for a line: an event source name, a pulse length and a time
 * after trigger.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Cognex.Designer.InSight.IO.Configuration
{
    [DataContract(Name = "InSightIOLineJobCompletedDetails")]
    public class InSightIOLineJobCompletedDetails
    {
        /// <summary>
        /// Sets the pulse length to 10 before loading, so a loaded object without that field keeps
        /// 10, while TimeAfterTriggerMs stays 0.
        /// </summary>
        [JsonConstructor]
        public InSightIOLineJobCompletedDetails()
        {
            // Empty constructor needed for JsonConvert.DeserializeObject method to avoid default constructor parameters assigned in this file
            PulseLengthMs = 10;
        }

        /// <summary>
        /// Chains to this() so the 10 pulse default also applies here.
        /// </summary>
        public InSightIOLineJobCompletedDetails(string eventSource) : this()
        {
            EventSource = eventSource;
        }

        [DataMember]
        public string EventSource { get; set; }

        [DataMember]
        public int PulseLengthMs { get; set; }

        [DataMember]
        public int TimeAfterTriggerMs { get; set; }
    }
}
