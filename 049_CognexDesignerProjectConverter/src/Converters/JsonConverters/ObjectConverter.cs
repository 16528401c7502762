/*
 * Handles reads into members declared as object, turning JSON arrays into object arrays instead of
 * Json.NET's untyped result; writing is disabled, so serialization takes the default path.
 */
using System;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.Converters.JsonConverters
{
    /// <summary>
    /// Json Converter for object
    /// </summary>
    internal class ObjectConverter : JsonConverter
    {
        public override bool CanRead => true;

        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if(reader.TokenType == JsonToken.StartArray)
                return serializer.Deserialize<object[]>(reader);

            // Any other token, including objects and primitives, goes through the untyped
            // Deserialize path.
            return serializer.Deserialize(reader);
        }

        public override bool CanConvert(Type type)
        {
            return type == typeof(object);
        }
    }
}
