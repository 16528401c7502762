/*
 * Writes any enum as its name string and reads it back by parsing that string into the requested
 * enum type.
 */
using System;
using JetBrains.Annotations;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.Converters.JsonConverters
{
    /// <summary>
    /// Json Converter for enums which serializes them by name
    /// </summary>
    internal class EnumConverter : JsonConverter
    {
        public override bool CanRead => true;
        public override bool CanWrite => true;

        public override void WriteJson(JsonWriter writer, [NotNull] object value, [NotNull] JsonSerializer serializer)
        {
            serializer.Serialize(writer, value.ToString());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null gives a null string, which Enum.Parse rejects with an exception, while a
            // number token becomes a digit string, which Enum.Parse accepts as the underlying
            // value.
            return Enum.Parse(objectType, serializer.Deserialize(reader)?.ToString());
        }

        public override bool CanConvert(Type type)
        {
            return type.IsEnum;
        }
    }
}
