/*
 * Carries a training result: a model health value and the class names, each mapped to a camel-case
 * JSON key.
 */
using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    [SolmetorSerializable(JsonName = "AutoLearnClassifyTrainResultObject")]
    public class SolmetorAutoLearnClassifyTrainResult
    {
        [JsonProperty("modelHealth")] public float ModelHealth { get; set; }
        [JsonProperty("classes")] public string[] Classes { get; set; }
    }
}
