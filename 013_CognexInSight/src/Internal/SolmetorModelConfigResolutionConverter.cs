/*
 * Reads a resolution from a JSON string and writes it back as its Display text. A token that is
 * not a string, or a string that does not parse, becomes a 0x0 resolution instead of null. Writing
 * a value that is not a SolmetorModelConfigResolution emits nothing.
 */
using System;
using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    class SolmetorModelConfigResolutionConverter : JsonConverter
    {
        #region JsonConverter overrides
        public override bool CanWrite
        {
            get { return true; }
        }

        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(SolmetorModelConfigResolution));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (objectType == typeof(SolmetorModelConfigResolution))
            {
                SolmetorModelConfigResolution value;
                if (!SolmetorModelConfigResolution.TryParse(reader.Value as string, out value))
                    value = new SolmetorModelConfigResolution();
                return value;
            }
            return null;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var resolution = value as SolmetorModelConfigResolution;
            if (resolution != null)
            {
                writer.WriteValue(resolution.Display);
            }
        }
        #endregion
    }
}
