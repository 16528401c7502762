using System;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;

using Cognex.Designer.ProjectConverter.Core;

namespace Cognex.Designer.ProjectConverter.Converters.JsonConverters
{
    /// <summary>
    /// This class handles the JSON serialization of classes implementing <see cref="ICustomSerializable"/>
    /// </summary>
    internal class CustomSerializationConverter : JsonConverter
    {
        /// <summary>
        /// Writes objects through the DTO returned by ICustomSerializable.ToSerializableObject.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public override bool CanConvert(Type objectType)
        {
            return typeof(ICustomSerializable).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, [CanBeNull] object existingValue, [NotNull] JsonSerializer serializer)
        {
            // Reading is not supported, so any attempt to deserialize an ICustomSerializable type
            // throws.
            throw new NotSupportedException();
        }
        
        // Create a serializable DTO from the input object, and then pass that to the serializer. 
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var obj = (ICustomSerializable)value;

            // Convert the object to a serializable object.
            object serializableObject;
            try
            {
                // If the conversion throws, the error is logged and a JSON null is written in its
                // place, so one broken object does not abort the whole file.
                serializableObject = obj.ToSerializableObject();
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Unable to serialize object of type {value.GetType().Name}");
                serializableObject = null;
            }
        
            // Serialize the newly created object.
            serializer.Serialize(writer, serializableObject);
        }
    }
}
