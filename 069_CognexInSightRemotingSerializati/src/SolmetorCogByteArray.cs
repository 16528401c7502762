using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>Bytes sent to the camera as one Base64 string (e.g. a deep-learning workspace file).</summary>
    [SolmetorSerializable(JsonName = "ByteArray")]
    public class SolmetorCogByteArray
    {
        public SolmetorCogByteArray(string base64)
        {
            Data = base64;
        }

        [JsonProperty("data")]
        public string Data { get; set; }
    }
}
