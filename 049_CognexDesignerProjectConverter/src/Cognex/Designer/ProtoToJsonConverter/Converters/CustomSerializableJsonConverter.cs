/*
 * Serializes any ICustomSerializable through Json.NET by asking it for a substitute object and
 * writing that in its place, and refuses to read one back. A failed conversion is logged and
 * written as JSON null, so one bad object does not stop the rest of the output.
 */
namespace Cognex.Designer.ProtoToJsonConverter.Converters
{
    using Cognex.Designer.ProjectConverter.Core;
    using Newtonsoft.Json;
    using NLog;
    using System;

    internal class CustomSerializableJsonConverter : JsonConverter
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Matches classes that implement the interface and interfaces derived from it, not only
        /// the interface type itself.
        /// </summary>
        public override bool CanConvert(Type objectType) => 
            typeof(ICustomSerializable).IsAssignableFrom(objectType);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException("Reading a CustomSerializable from JSON is not supported.");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            ICustomSerializable serializable = (ICustomSerializable) value;
            object serializableObject;
            try
            {
                serializableObject = serializable.ToSerializableObject();
            }
            catch (Exception exception)
            {
                object[] objArray1 = new object[] { "Unable to convert a CustomSerializable to an ISerialable: ", value.GetType().Name };
                Logger.Error(exception, string.Concat(objArray1));
                serializableObject = null;
            }
            // The substitute goes back through the same serializer, so the converters and settings
            // registered on it also apply to the substitute.
            serializer.Serialize(writer, serializableObject);
        }
    }
}
