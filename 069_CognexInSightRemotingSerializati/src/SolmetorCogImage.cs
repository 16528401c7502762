using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// An image held on the sensor: the web socket sends its description, the pixels are read over
    /// HTTP from its url.
    /// </summary>
    [SolmetorSerializable(JsonName = "Image")]
    public class SolmetorCogImage
    {
        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
