using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Cognex.Dependency;
using Newtonsoft.Json;

namespace Cognex.Explorer.Internal
{
   /// <summary>
   /// Newtonsoft Json.NET serializer implementation.
   /// </summary>
   [ExcludeFromCodeCoverage]
   public class JsonSerializerImpl : ISerializer
   {
      /// <summary>
      /// Serialization settings.
      /// </summary>
      private readonly JsonSerializerSettings m_settings;

      /// <summary>
      /// JSON.NET serializer.
      /// </summary>
      private readonly JsonSerializer m_serializer;

      /// <summary>
      /// Initializes a new instance of the
      /// <see cref="JsonSerializerImpl"/> class.
      /// </summary>
      public JsonSerializerImpl()
      {
         // Indented output applies to every method here, both the stream and string overloads,
         // since they share these settings.
         m_settings = new JsonSerializerSettings
         {
            Formatting = Formatting.Indented
         };
         // The stream overloads use this serializer while the string overloads pass the settings
         // directly, so any new setting must go into m_settings before this call to reach both
         // paths.
         m_serializer = JsonSerializer.Create(m_settings);
      }

      /// <summary>
      /// Deserializes the <paramref name="stream" /> into an object of type
      /// <typeparamref name="T" />.
      /// </summary>
      /// <typeparam name="T">Object to deserialize into.</typeparam>
      /// <param name="stream">Stream to serialize.</param>
      /// <returns>Deserialized object.</returns>
      public T Deserialize<T>(Stream stream)
      {
         // Disposing the readers also closes the caller's stream, so the stream cannot be reused
         // after deserializing.
         using (var textReader = new StreamReader(stream))
         using (var jsonReader = new JsonTextReader(textReader))
         {
            // An empty stream yields the default of T rather than an exception.
            return m_serializer.Deserialize<T>(jsonReader);
         }
      }

      /// <summary>
      /// Deserializes the <paramref name="text" /> into an object of type
      /// <typeparamref name="T" />.
      /// </summary>
      /// <typeparam name="T">Object to deserialize into.</typeparam>
      /// <param name="text">String to deserialize.</param>
      /// <returns>Deserialized object.</returns>
      public T Deserialize<T>(string text)
      {
         // A null text throws, while the literal "null" gives the default of T.
         return JsonConvert.DeserializeObject<T>(text, m_settings);
      }

      /// <summary>
      /// Serializes the <paramref name="value" /> and piped to the
      /// <paramref name="stream" />.
      /// </summary>
      /// <typeparam name="T">Type of the object to serialize.</typeparam>
      /// <param name="stream">Stream to receive serialized object.</param>
      /// <param name="value">Object value to serialize.</param>
      public void Serialize<T>(Stream stream, T value)
      {
         // Disposing the writers flushes the output and closes the caller's stream, so a memory
         // stream must be read through ToArray rather than repositioned.
         using (var sw = new StreamWriter(stream))
         using (var jwriter = new JsonTextWriter(sw))
         {
            m_serializer.Serialize(jwriter, value);
         }
      }

      /// <summary>
      /// Serializes the given object into string format.
      /// </summary>
      /// <typeparam name="T">Type of object to be serialized.</typeparam>
      /// <param name="value">Object to be serialized.</param>
      /// <returns>JSON string serialized value.</returns>
      public string Serialize<T>(T value)
      {
         return JsonConvert.SerializeObject(value, m_settings);
      }
   }
}
