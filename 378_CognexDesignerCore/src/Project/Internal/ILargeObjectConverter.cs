using System;
using System.IO;

namespace Cognex.Designer.Core.Project.Internal
{
    /// <summary>
    /// Turns objects of the types it can convert into bytes for the project's large-object table, and back.
    /// </summary>
    public interface ILargeObjectConverter
    {
        bool CanConvert(Type type);

        byte[] ToByteArray(object value);

        void ToStream(object value, Stream destinationStream);

        object ToObject(Type type, byte[] data);

        object ToObject(Type type, Stream sourceStream);
    }
}
