using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Cognex.Designer.Serialization.Json.Internal
{
    public class TupleArrayConverter : JsonConverter
    {
        /// <summary>
        /// Writes the specified value as JSON.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="value">The <see cref="T:System.Object"/> instance to be written as JSON.</param>
        /// <param name="serializer">The calling serializer.</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Tuple<string, object>[] items = value as Tuple<string, object>[];
            writer.WriteStartObject();

            for (int i = 0; i < items.Length; i++)
            {
                Tuple<string, object> item = items[i];
                writer.WritePropertyName(item.Item1);
                // Uses the serializer so its settings and converters apply to each value.
                serializer.Serialize(writer, item.Item2);
            }

            writer.WriteEndObject();
        }

        /// <summary>
        /// Reads the JSON representation of the object.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="existingValue">The existing value of object being read.</param>
        /// <param name="serializer">The calling serializer.</param>
        /// <returns>
        /// The object value.
        /// </returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            List<Tuple<string, object>> items;
            if (reader.TokenType == JsonToken.Null)
                return null;
            else
                items = new List<Tuple<string, object>>();

            // Other tokens, such as arrays or numbers, yield an empty array and are not consumed.
            if (reader.TokenType != JsonToken.StartObject)
                return items.ToArray();

            // The first Read skips StartObject; stopping on EndObject leaves the reader on the
            // object's last token, as the serializer expects.
            while (reader.TokenType != JsonToken.EndObject)
            {
                if (reader.TokenType == JsonToken.PropertyName)
                {
                    var name = reader.Value.ToString();
                    // Moves onto the value. Deserialize consumes the whole value, nested ones
                    // included, so the Read below reaches the next name.
                    reader.Read();
                    var value = serializer.Deserialize(reader);
                    // Duplicate names each become their own entry, in document order.
                    items.Add(new Tuple<string, object>(name, value));
                }

                reader.Read();
            }

            return items.ToArray();
        }

        /// <summary>
        /// Determines whether this instance can convert the specified object type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        /// <c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            // Only the exact array type matches, not lists of tuples.
            return objectType == typeof(Tuple<string, object>[]);
        }
    }
}
