/*
 * Lets Json.NET write any ICustomSerializable value as whatever object its ToSerializableObject
 * returns, using the same serializer and settings; reading such values back is not supported.
 */
using System;
using Newtonsoft.Json;
using Cognex.Designer.ProjectConverter.Core;
using NLog;

// (the namespace's prefix stood twice, Cognex.Designer.ProjectConverter.Cognex.Designer.ProjectConverter.Json, which hid
// the converter's own namespaces from all its files: mended)
namespace Cognex.Designer.ProjectConverter.Json
{
    internal class ICustomSerializableConverter : JsonConverter
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Matches the interface itself and every type that implements it.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return typeof(ICustomSerializable).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Every read throws, so this converter can only serialize.
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var iCustomSerializable = (ICustomSerializable)value;

            object newObject;
            // If the conversion throws, the error is logged and JSON null is written in its place,
            // so one bad value does not stop the rest of the output.
            try
            {
                newObject = iCustomSerializable.ToSerializableObject();
            }
            catch (Exception ex)
            {
                Log.ErrorException("Failed to call ToProtoForm() on type: " + value.GetType().Name, ex);
                newObject = null;
            }
            serializer.Serialize(writer, newObject);
        }
    }
}
