/*
 * Json.NET converters for three line collections: each writes its collection as a plain JSON array
 * via ToArray and reads an array of the element type back, wrapping it in a new concrete
 * collection, so existingValue is never reused.
 */
using System;
using System.Linq; // the collections' ToArray
using Cognex.Designer.Devices.IO;
using Newtonsoft.Json;

namespace Cognex.Designer.InSight.IO.Deserialization
{
    public class ResponseLineCollectionSerializer : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Casts to the concrete ResponseLineCollection, so any other IResponseLineCollection
            // implementation throws InvalidCastException.
            serializer.Serialize(writer, ((ResponseLineCollection)value).ToArray());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return new ResponseLineCollection(serializer.Deserialize<PrioEventResponseLine[]>(reader));
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches only the exact interface type, so properties typed as the concrete class or
            // a derived interface are not picked up when the converter is chosen through
            // CanConvert.
            return objectType == typeof(IResponseLineCollection);
        }
    }

    public class CauseLineCollectionSerializer : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Same pattern as the response-line converter, with PrioEventCauseLine elements.
            serializer.Serialize(writer, ((CauseLineCollection)value).ToArray());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return new CauseLineCollection(serializer.Deserialize<PrioEventCauseLine[]>(reader));
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(ICauseLineCollection);
        }
    }

    public class CauseNdmCollectionSerializer : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Same pattern, with PrioEventCauseNdm elements.
            serializer.Serialize(writer, ((CauseNdmCollection)value).ToArray());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return new CauseNdmCollection(serializer.Deserialize<PrioEventCauseNdm[]>(reader));
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(ICauseNdmCollection);
        }
    }

}
