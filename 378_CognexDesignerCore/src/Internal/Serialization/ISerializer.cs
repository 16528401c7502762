using System;
using System.IO;

namespace Cognex.Designer.Core.Internal.Serialization
{
    public interface ISerializer
    {
        object DeserializeObject(string content);

        string SerializeObject(object obj);

        void Serialize(object value, Stream stream);

        string Serialize(object value);

        T Deserialize<T>(Stream stream);

        T Deserialize<T>(string text);

        object Deserialize(string text, Type expectedType);

        object DeepClone(object value, Type expectedType);
    }
}
