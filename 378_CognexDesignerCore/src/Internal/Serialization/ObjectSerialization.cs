using System;
using System.IO;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Core.Internal.Serialization
{
    /// <summary>
    /// Serializes project objects with the application's serializer: the one set as
    /// <see cref="DefaultSerializer"/>, else the <see cref="ISerializer"/> that the locator exports.
    /// </summary>
    public static class ObjectSerialization
    {
        private static ISerializer defaultSerializer;

        public static ISerializer DefaultSerializer
        {
            get { return defaultSerializer ?? Locator.Current.GetInstance<ISerializer>(); }
            set { defaultSerializer = value; }
        }

        public static string Serialize(object value)
        {
            return DefaultSerializer.Serialize(value);
        }

        public static void Serialize(Stream stream, object value)
        {
            DefaultSerializer.Serialize(value, stream);
        }

        public static T Deserialize<T>(string text)
        {
            return DefaultSerializer.Deserialize<T>(text);
        }

        public static T Deserialize<T>(Stream stream)
        {
            return DefaultSerializer.Deserialize<T>(stream);
        }

        public static object Deserialize(Type type, string text)
        {
            return DefaultSerializer.Deserialize(text, type);
        }

        public static object DeepClone(object value)
        {
            return value == null ? null : DefaultSerializer.DeepClone(value, value.GetType());
        }

        public static T DeepClone<T>(T value)
        {
            return value == null ? value : (T)DefaultSerializer.DeepClone(value, value.GetType());
        }
    }
}
