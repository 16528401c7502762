/*
 * Writes an object to a stream either as XML, using the object's runtime type, or as indented JSON
 * with a default Newtonsoft serializer. Both wrap the stream in a StreamWriter inside a using
 * block, so the caller's stream is closed when the helper returns.
 */
using Cognex.SupportUtility;
using System.Xml.Serialization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Cognex.SupportUtility.Utility
{
    static class UtililtyMethods
    {
        public static void SerializeObjectToXml<T>(T toSerialize, Stream stream)
        {
            // GetType on the argument means a null toSerialize throws a NullReferenceException,
            // and derived types are serialized with their own members.
            XmlSerializer xsSubmit = new XmlSerializer(toSerialize.GetType());
            using (var textWriter = new StreamWriter(stream))
            {
                xsSubmit.Serialize(textWriter, toSerialize);
            }
        }

        public static void SerializeToJson<T>(this T instance, Stream stream)
        {
            using (var textWriter = new StreamWriter(stream))
            using (JsonWriter jsonWriter = new JsonTextWriter(textWriter))
            {
                jsonWriter.Formatting = Formatting.Indented;
                JsonSerializer serializer = new JsonSerializer();
                serializer.Serialize(jsonWriter, instance);
            }
        }
    }
}
