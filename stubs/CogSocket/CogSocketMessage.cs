// Stand-in for the message class of the maker's web-socket remoting library (Cognex.Remoting.CogSocket): one
// JSON text message on the socket, a request (method, path, value) or its answer (same id; value or error).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cognex.Remoting.CogSocket
{
    public class CogSocketMessage
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        /// <summary>get, post or put for a request; empty for an answer.</summary>
        [JsonProperty("method", NullValueHandling = NullValueHandling.Ignore)]
        public string Method { get; set; }

        [JsonProperty("path", NullValueHandling = NullValueHandling.Ignore)]
        public string Path { get; set; }

        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public JToken Value { get; set; }

        [JsonProperty("error", NullValueHandling = NullValueHandling.Ignore)]
        public CogSocketError Error { get; set; }
    }

    /// <summary>The error a device answers a request with.</summary>
    public class CogSocketError
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>What the device adds to the error (a value the message names, such as a version).</summary>
        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore)]
        public JToken Data { get; set; }
    }
}
