// Stand-in for the JSON serializer of the maker's web-socket remoting library (Cognex.Remoting.CogSocket): writes and
// reads remote values as JSON text with the caller's settings (which name the caller's classes).
using Newtonsoft.Json;

namespace Cognex.Remoting.CogSocket
{
    public class JsonRemoteSerializer : IRemoteSerializer
    {
        public JsonRemoteSerializer(JsonSerializerSettings settings)
        {
            Settings = settings;
        }

        public JsonSerializerSettings Settings { get; }

        public string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value, Settings);
        }

        public T Deserialize<T>(string jsonText)
        {
            return JsonConvert.DeserializeObject<T>(jsonText, Settings);
        }
    }
}
