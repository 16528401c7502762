/*
 * Represents one prediction, a score and a label, registered under the ALCLassifyResult JSON name.
 */
using Cognex.InSight.Remoting.Serialization;
using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    [SolmetorSerializable(JsonName = "ALCLassifyResult")]
    public class SolmetorAutoLearnPredictedResult
    {
        /// <summary>
        /// With Ignore, a score of 0 is left out when this object is written.
        /// </summary>
        [JsonProperty("score", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public double Score { get; set; }

        [JsonProperty("label", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Label { get; set; }

        /// <summary>
        /// ImageId is never written to or read from JSON, so it is only set in code.
        /// </summary>
        [JsonIgnore]
        public string ImageId { get; set; }
    }
}
