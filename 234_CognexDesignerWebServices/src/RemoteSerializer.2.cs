using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Serialization.Json;
using Cognex.Remoting.CogSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.WebServices
{
    /// <summary>
    /// Serializer for Json
    /// </summary>
    [Export(typeof(IRemoteSerializer))]
    public class RemoteSerializer : IRemoteSerializer
    {
        private readonly ISerializer _serializer;

        /// <summary>
        /// Constructs an instance of <see cref="RemoteSerializer">RemoteSerializer</see>
        /// </summary>
        /// <param name="serializer"></param>
        [ImportingConstructor]
        public RemoteSerializer(ISerializer serializer)
        {
            _serializer = serializer;
        }

        /// <summary>
        /// Serialize an object into a Json string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string Serialize(object value)
        {
            return _serializer.Serialize(value);
        }

        /// <summary>
        /// Deserialize a cogsocket Json encoded string into an object of type T
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonText"></param>
        /// <returns></returns>
        public T Deserialize<T>(string jsonText)
        {
            // Strings and bools are converted from the raw text rather than parsed as JSON, so a
            // bare value such as true or an unquoted string is accepted as it stands.
            var type = typeof(T);
            if (type == typeof(string))
            {
                return (T)System.Convert.ChangeType(jsonText, typeof(string));
            }
            if (type == typeof(bool))
            {
                // Convert.ChangeType to bool accepts only "True" or "False" in any case; other
                // text throws FormatException, and null throws.
                return (T)System.Convert.ChangeType(jsonText, typeof(bool));
            }

            return _serializer.Deserialize<T>(jsonText);
        }

        /// <summary>
        /// One shared serializer built from the designer's default settings, so every value in a
        /// token is written the way the designer writes it.
        /// </summary>
        private static readonly JsonSerializer DesignerSerializer = JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);

        /// <summary>
        /// Convert a Dictionary to a JToken
        /// </summary>
        /// <param name="pairs">the dictionary</param>
        /// <returns>the resulting JToken</returns>
        public static object CreateJToken(Dictionary<string, object> pairs)
        {
            JToken result;
            // The writer must be disposed only after its Token has been read into the result.
            using (JTokenWriter jsonWriter = new JTokenWriter())
            {
                jsonWriter.WriteStartObject();
                // An empty dictionary yields an empty JSON object, not null.
                foreach (var kv in pairs)
                {
                    jsonWriter.WritePropertyName(kv.Key);
                    // Each value is written in full under its key; a null value becomes a JSON
                    // null.
                    DesignerSerializer.Serialize(jsonWriter, kv.Value);
                }
                jsonWriter.WriteEndObject();
                result = jsonWriter.Token;
            }

            return result;
        }
    }
}
