/*
 * Writes Type objects as name strings through SystemTypeResolver and reads them back by resolving
 * the stored name.
 */
using System;
using Cognex.Designer.Core.ObjectModel.Internal;
using Newtonsoft.Json;

namespace Cognex.Designer.Serialization.Json.Internal
{
	/// <summary>
    /// Serializes a .NET Type object as a string
    /// </summary>
    internal class DataTypeConverter : JsonConverter
    {
        #region Methods

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Type type = (Type)value;
            serializer.Serialize(writer, SystemTypeResolver.TypeToName(type));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            string strtypevalue = serializer.Deserialize<string>(reader);
			// A JSON null yields a null Type instead of being passed on to the resolver.
			if (strtypevalue == null)
				return null;
	        return SystemTypeResolver.TypeFromName(strtypevalue);
        }

        public override bool CanConvert(Type objectType)
        {
            if (objectType == typeof(Type))
                return true;
            // Runtime type objects are instances of classes derived from Type, so subclasses must
            // match as well as Type itself.
            return objectType.IsSubclassOf(typeof(Type));
        }

        #endregion
    }
}
