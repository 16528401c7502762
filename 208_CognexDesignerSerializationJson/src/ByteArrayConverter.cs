/*
 * Reads byte arrays from JSON in four shapes: a wrapper object whose "$type" property names byte[]
 * and is followed by a "$value" property holding the bytes, a native bytes token, a base64 string,
 * or null. It only reads. Because CanWrite is false, writing is left to the serializer's default
 * handling. Any other token raises a JsonReaderException.
 */
using System;
using Newtonsoft.Json;

namespace Cognex.Designer.Serialization.Json
{
    public class ByteArrayConverter : JsonConverter
    {
        #region Constructors

        public override bool CanWrite
        {
            get { return false; }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Members

        public const string TypePropertyName = "$type";

        /// <summary>
        /// the name of the property that contains the actual payload
        /// </summary>
        public const string ValuePropertyName = "$value";

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:

                    Type type = null;
                    string length = null;
                    // The reader moves past StartObject, and the first property must be "$type",
                    // so a wrapper that lists "$value" first is rejected.
                    if (!reader.Read())
                        throw new JsonReaderException("Missing Type property");

                    if (reader.TokenType != JsonToken.PropertyName
                        || !object.Equals(reader.Value, TypePropertyName)
                    )
                        throw new JsonReaderException("Missing Type property");

                    length = reader.ReadAsString();
                    // The type name is resolved through the serializer's binder with no assembly
                    // name, and anything that does not resolve to byte[] is refused before the
                    // payload is read.
                    type = serializer.SerializationBinder.BindToType(null, length);

                    if (type != typeof(byte[]))
                        throw new JsonReaderException("Expect byte[] got " + type);

                    if (!reader.Read())
                        throw new JsonReaderException("Missing $value property");

                    if (reader.TokenType != JsonToken.PropertyName
                       || !object.Equals(reader.Value, ValuePropertyName)
                   )
                        throw new JsonReaderException("Missing $value property");

                    byte[] bytes = reader.ReadAsBytes();

                    // The reader skips tokens up to the next EndObject, so after ReadJson it rests
                    // on the wrapper's closing brace, where the serializer expects it.
                    AssertReader(reader, JsonToken.EndObject);

                    return bytes;

                case JsonToken.Bytes:
                    return (byte[])reader.Value;

                case JsonToken.String:
                    // A plain string is decoded as base64; for example "AQI=" gives the two bytes
                    // 1 and 2.
                    return Convert.FromBase64String(reader.Value.ToString());

                case JsonToken.Null:
                    return null;

                default:
                    throw new JsonReaderException("Unexpected value:" + reader.TokenType);
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(byte[]);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The reader moves forward until the current token is the expected one and throws if the
        /// input ends first; if it already sits on that token, nothing is read.
        /// </summary>
        private static void AssertReader(JsonReader reader, JsonToken expected)
        {
            while (reader.TokenType != expected)
                if (!reader.Read())
                    throw new JsonReaderException("Expected token " + expected);
        }

        #endregion
    }
}
