using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.Json
{
    /// <summary>
    /// Maps an array of string-keyed tuples to a JSON object and back: each tuple becomes one
    /// property, in array order, and its value goes through the outer serializer.
    /// </summary>
    public class TupleArrayConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var tuples = value as Tuple<string, object>[];
            writer.WriteStartObject();
            foreach (var tuple in tuples)
            {
                writer.WritePropertyName(tuple.Item1);
                serializer.Serialize(writer, tuple.Item2);
            }
            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // Any token other than null or an opening brace gives an empty array.
            var list = new List<Tuple<string, object>>();
            string localName = null;
            if (reader.TokenType == JsonToken.StartObject)
            {
                while (true)
                {
                    // Each pass moves one token ahead and skips tokens that are neither a property
                    // name nor the closing brace; for example, {"a":1,"b":"x"} gives
                    // [("a",1),("b","x")].
                    reader.Read();

                    if (reader.TokenType == JsonToken.EndObject)
                    {
                        break;
                    }
                    if (reader.TokenType == JsonToken.PropertyName)
                    {
                        localName = reader.Value.ToString();
                        // Steps from the name onto its value, so Deserialize reads the whole
                        // value, nested objects included, with no target type.
                        reader.Read();
                        var o = serializer.Deserialize(reader);
                        list.Add(new Tuple<string, object>(localName, o));
                    }
                }
            }

            return list.ToArray();
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Tuple<string, object>[]);
        }
    }
}
