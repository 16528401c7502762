using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Xml.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using NLog;
using ProtoBuf;

namespace Cognex.Designer.ProjectConverter.Core
{
    public static partial class Serialization
    {
        private static readonly Logger s_Logger = LogManager.GetCurrentClassLogger();
        private static readonly Dictionary<Type, XmlSerializer> s_Serializers = new Dictionary<Type, XmlSerializer>();

        /// <summary>
        /// Deserialize an object from a byte array.
        /// </summary>
        /// <param name="data">Serialized object.</param>
        /// <param name="serializerId">
        ///   Serializer identifier.
        /// </param>
        /// <param name="typeId">
        ///   Type identifier. A .NET type name.
        /// </param>
        /// <returns>Deserialized object.</returns>
        public static object Deserialize(byte[] data, string serializerId, string typeId)
        {
            // Checked before the serializer switch, so a missing value never reaches the
            // unknown-ID exception.
            if (data == null) return null;

            switch (serializerId)
            {
                case "proto":
                    {
                        // typeId must resolve to a type protobuf-net can handle, or the
                        // deserialize call fails.
                        var type = SystemTypeResolver.TypeFromName(typeId);
                        using (var dataStream = new MemoryStream(data))
                        {
                            return Serializer.NonGeneric.Deserialize(type, dataStream);
                        }
                    }
                case "ls5":
                    // Color (structure): 4 bytes [ AARRGGBB ]
                    return Color.FromArgb(data[0], data[1], data[2], data[3]);
                case "ls5_int":
                    // Integer value stored as a 4 bytes, little-endian encoded integer.
                    {
                        // The null branch never runs because null data already returned. At least
                        // 4 bytes are required. For example, bytes 02 00 00 00 give 2.
                        int intValue = data == null ? 0 : BitConverter.ToInt32(data, 0);
                        try
                        {
                            var enumType = SystemTypeResolver.TypeFromName(typeId);
                            // A type that resolves but is not an enum makes Enum.ToObject throw,
                            // and the raw int is returned instead.
                            return Enum.ToObject(enumType, intValue);
                        }
                        catch (NotSupportedException ex)
                        {
                            // A NotSupportedException from type lookup or conversion is logged at
                            // info level only. Other failures are logged as warnings, and both
                            // paths return the plain int.
                            s_Logger.InfoException($"Deserialize :: {typeId}", ex);
                            return intValue;
                        }
                        catch (Exception ex)
                        {
                            s_Logger.WarnException($"Failed to convert value to enum '{typeId}'.", ex);
                            return intValue;
                        }
                    }
                case "tlv":
                    // Large object.
                    return new LargeObjectValue("LightStudio6 TLV object", data);
                default:
                    // Any other ID, including null, stops the whole conversion of this value.
                    throw new NotSupportedException("Unknown object serializer ID: " + serializerId);
            }
        }

        /// <summary>
        /// Deserialize an object from an XML file.
        /// </summary>
        /// <typeparam name="T">Object type.</typeparam>
        /// <param name="path">Path to the XML file.</param>
        /// <returns>Deserialized object.</returns>
        public static T DeserializeXml<T>(string path)
        {
            // The file stays open only while it is being deserialized.
            using (var stream = File.OpenRead(path))
            {
                return DeserializeXml<T>(stream);
            }
        }

        /// <summary>
        /// Deserialize an XML-serialized object.
        /// </summary>
        /// <typeparam name="T">Object type.</typeparam>
        /// <param name="stream">Stream with the serialized object data.</param>
        /// <returns>Deserialized object.</returns>
        public static T DeserializeXml<T>(Stream stream)
        {
            var serializer = GetXmlSerializer(typeof(T));
            // The cast fails if the XML root maps to a different type than T.
            return (T)serializer.Deserialize(stream);
        }

        /// <summary>
        /// Serialize an object to XML.
        /// </summary>
        /// <typeparam name="T">Object type.</typeparam>
        /// <param name="stream">Stream where to output the XML data.</param>
        /// <param name="value">Value to serialize.</param>
        public static void SerializeXml<T>(Stream stream, T value)
        {
            var serializer = GetXmlSerializer(typeof(T));
            serializer.Serialize(stream, value);
        }

        /// <summary>
        /// Get an XML serializer for a given type. Serializers are cached for the duration of 
        /// the application.
        /// </summary>
        /// <param name="type">Object type.</param>
        /// <returns>XML serializer object.</returns>
        public static XmlSerializer GetXmlSerializer(Type type)
        {
            XmlSerializer serializer;
            // The cache has no lock, so concurrent first calls for the same type may each build a
            // serializer and race on the dictionary.
            if (!s_Serializers.TryGetValue(type, out serializer))
            {
                // Building an XmlSerializer generates code for the type, which is expensive, so
                // the result is cached.
                serializer = new XmlSerializer(type);
                s_Serializers[type] = serializer;
            }

            return serializer;
        }
    }
}
