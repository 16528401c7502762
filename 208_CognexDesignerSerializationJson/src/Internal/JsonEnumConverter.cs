/*
 * Writes enum values as their ToString text and reads them back with Enum.Parse, so members are
 * stored by name rather than by number.
 */
using System;
using Newtonsoft.Json;

namespace Cognex.Designer.Serialization.Json.Internal
{
    /// <summary>
    /// Converter to serialize enums to strings and properly
    /// deserialize them into type values
    /// </summary>
    internal class JsonEnumConverter : JsonConverter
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
                return true;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A value with no named member prints as its number, for example "5", and Enum.Parse
            // accepts that form too.
            serializer.Serialize(writer,value.ToString());
        }

        #endregion

        #region Members

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The token is read as an untyped object and its text is used, so both a name string
            // and a raw number parse.
            string value = serializer.Deserialize(reader).ToString();

            return Enum.Parse(objectType, value);
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType.IsEnum;
        }

        #endregion
    }
}
