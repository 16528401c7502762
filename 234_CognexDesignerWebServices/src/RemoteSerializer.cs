using System;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Serialization.Json;
using Cognex.Remoting.CogSocket;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;

namespace Cognex.Designer.WebServices
{
    /// <summary>
    /// Serialize Designer objects in the format supported by the remoting component. 
    /// </summary>
    [Export(typeof(IRemoteSerializer))]
    public class RemoteSerializer : IRemoteSerializer
    {
        private readonly ISerializer serializer;

        /// <summary>
        /// Static and built from the shared default settings, so every CreateJToken call reuses one
        /// instance.
        /// </summary>
        private static readonly JsonSerializer Serializer =
            JsonSerializer.Create(DefaultJsonSerializer.DefaultSettings);

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteSerializer" /> class.
        /// </summary>
        /// <param name="serializer">The <see cref="ISerializer"/> implementation to use. </param>
        [ImportingConstructor]
        public RemoteSerializer(ISerializer serializer)
        {
            this.serializer = serializer;
        }

        /// <summary>
        /// Serializes the specified value.
        /// </summary>
        /// <param name="value">The value to serialize.</param>
        /// <returns>A JSON string representation of the specified object.</returns>
        public string Serialize(object value)
        {
            return this.serializer.Serialize(value);
        }

        /// <summary>
        /// Deserializes a JSON string into an object.
        /// </summary>
        /// <typeparam name="T">Type of the object to deserialize to.</typeparam>
        /// <param name="jsonText">The JSON string to deserialize.</param>
        /// <returns>A new object of type <typeparamref name="T"/>.</returns>
        public T Deserialize<T>(string jsonText)
        {
            Type type = typeof(T);
            if (type == typeof(string))
            {
                // Strings pass through unchanged instead of being parsed as JSON, so raw text
                // needs no surrounding quotes.
                return (T)Convert.ChangeType(jsonText, typeof(string));
            }

            if (type == typeof(bool))
            {
                // Booleans go through Convert, so "true" or "false" parse without regard to case;
                // other text throws FormatException.
                return (T)Convert.ChangeType(jsonText, typeof(bool));
            }

            // Every other type is handed to the injected serializer.
            return this.serializer.Deserialize<T>(jsonText);
        }

        /// <summary>
        /// Creates a JToken from the specified dictionary.
        /// </summary>
        /// <param name="pairs">The dictionary to create the token from.</param>
        /// <returns>An instance of the <see cref="JToken"/> object.</returns>
        public static object CreateJToken(Dictionary<string, object> pairs)
        {
            JToken result;
            using (JTokenWriter writer = new JTokenWriter())
            {
                writer.WriteStartObject();
                // Each pair becomes one property of a single object; an empty dictionary yields
                // {}.
                foreach (KeyValuePair<string, object> pair in pairs)
                {
                    writer.WritePropertyName(pair.Key);
                    // Values use the static default-settings serializer, not the injected one.
                    Serializer.Serialize(writer, pair.Value);
                }

                writer.WriteEndObject();
                // Token is complete only after WriteEndObject, so it is read before the writer is
                // disposed.
                result = writer.Token;
            }

            return result;
        }
    }
}
