/*
 * Holds one class name and its image count, serialized under the AutoLearnClassifyLabelObject
 * name.
 */
using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    [SolmetorSerializable(JsonName = "AutoLearnClassifyLabelObject")]
    public class SolmetorAutoLearnClassifyLabel
    {
        /// <summary>
        /// These property names match their JSON keys.
        /// </summary>
        [JsonProperty("imageCount")] public long imageCount { get; set; }
        [JsonProperty("className")] public string className { get; set; }
    }
}
