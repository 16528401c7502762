/*
 * Stores System.Type values as the name strings produced by SystemTypeResolver and resolves them
 * back on read, so type references survive a JSON round trip.
 */
using System;
using Cognex.Designer.ProjectConverter.Core;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.Converters.JsonConverters
{
    /// <summary>
    /// This class handles the JSON serialization/deserialization of classes/objects of type <see cref="Type"/>
    /// </summary>
    internal class SystemTypeJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // The subclass test covers runtime type objects, whose concrete class derives from
            // Type rather than being Type itself.
            return objectType == typeof(Type) || objectType.IsSubclassOf(typeof(Type));
        }

        public override void WriteJson(JsonWriter writer, object value, [NotNull] JsonSerializer serializer)
        {
            serializer.Serialize(writer, SystemTypeResolver.TypeToName((Type)value));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var name = serializer.Deserialize<string>(reader);
            // A JSON null reads back as typeof(void), not as a null Type.
            return name != null ? SystemTypeResolver.TypeFromName(name) : typeof(void);
        }
    }
}
