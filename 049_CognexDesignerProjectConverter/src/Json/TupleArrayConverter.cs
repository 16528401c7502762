/*
 * Maps an array of string/object pairs to a JSON object whose property names are the pair keys,
 * and reads such an object back into a pair array in property order. Values go through the
 * serializer, so registered converters and type handling apply to them.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Cognex.Designer.ProjectConverter.Json
{
    /// <summary>
    /// Writes a <see cref="Tuple{T1,T2}"/> array to JSON as a JSON Object.
    /// </summary>
    public class TupleArrayConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, [CanBeNull] object value, JsonSerializer serializer)
        {
            var tupleArray = value as Tuple<string, object>[];
            writer.WriteStartObject();
            for(var i=0; i<tupleArray.Length; i++)
            {
                var t = tupleArray[i];
                // Keys are written as given, so duplicate keys produce repeated property names in
                // the JSON output.
                writer.WritePropertyName(t.Item1);
                serializer.Serialize(writer, t.Item2);
            }
            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType, [CanBeNull] object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var items = new List<Tuple<string, object>>();
            // Any non-null token that is not an object start yields an empty array.
            if (reader.TokenType != JsonToken.StartObject)
            {
                return items.ToArray();
            }

            string name=null;
            object value=null;  
            while (reader.Read())
            {
                if (reader.TokenType == JsonToken.EndObject)
                {
                    return items.ToArray();
                }

                if (reader.TokenType == JsonToken.PropertyName)
                {
                    name = reader.Value.ToString();

                    // Advances from the property name onto its value so that Deserialize reads the
                    // whole value, including nested objects.
                    reader.Read();
                    value = serializer.Deserialize(reader);

                    items.Add(new Tuple<string, object>(name, value));
                }
            }
            return null;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Tuple<string, object>[]);
        }
    }
}
