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

        object DeepClone(object value, Type expectedType);
    }
}
