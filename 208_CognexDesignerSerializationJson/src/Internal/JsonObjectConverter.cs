/*
 * Handles reads into members typed as plain object. Because CanWrite is false, writing falls back
 * to default serialization.
 */
using System;
using Newtonsoft.Json;

namespace Cognex.Designer.Serialization.Json.Internal
{
    /// <summary>
    /// Json converter for objects
    /// </summary>
    internal class JsonObjectConverter : JsonConverter
    {
        #region Constructors

        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Members

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON array becomes an object[] instead of the JArray that an untyped read would
            // give; for example [1,"a"] yields an object[] of length 2.
            if (reader.TokenType == JsonToken.StartArray)
                return serializer.Deserialize<object[]>(reader);
            // Other tokens are read without a target type, which leaves the serializer to choose
            // the result.
            return serializer.Deserialize(reader);
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(object);
        }

        #endregion
    }
}
