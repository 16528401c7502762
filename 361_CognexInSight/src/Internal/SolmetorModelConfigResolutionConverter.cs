/*
 * Converts SolmetorModelConfigResolution to and from its JSON string form. ReadJson always returns
 * a resolution object and falls back to 0x0 when the token is not a parsable string, such as a
 * number, null or "wide". WriteJson writes the Display text, for example "640x480".
 */
using System;
using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    internal class SolmetorModelConfigResolutionConverter : JsonConverter
    {
        public override bool CanWrite
        {
            get
            {
                return true;
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return (objectType == typeof(SolmetorModelConfigResolution));
        }

        public override object ReadJson(
            JsonReader reader,
            Type objectType,
            object existingValue,
            JsonSerializer serializer)
        {
            // reader.Value as string is null for non-string tokens, and TryParse rejects null,
            // which leads to the 0x0 fallback.
            if (objectType == typeof(SolmetorModelConfigResolution))
            {
                SolmetorModelConfigResolution r;
                if (!SolmetorModelConfigResolution.TryParse((reader.Value as string), out r))
                {
                    r = new SolmetorModelConfigResolution();
                }
                return r;
            }

            return null;
        }

        public override void WriteJson(
            JsonWriter writer,
            object value,
            JsonSerializer serializer)
        {
            var resolution = (value as SolmetorModelConfigResolution);
            if (resolution != null)
            {
                writer.WriteValue(resolution.Display);
            }
        }
    }
}
