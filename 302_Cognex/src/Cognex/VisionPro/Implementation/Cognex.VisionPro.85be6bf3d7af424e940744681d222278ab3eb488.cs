/*
 * Wraps a T as byte chunks produced by CogSerializer, so standard ISerializable formatting only
 * stores byte arrays. The public constructor serializes at once. GetObjectData and the protected
 * constructor write and read the chunk count and each chunk, and Deserialize rebuilds an object
 * from those chunks.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation;

[CogDocSummary("Generic class used to encapsulate serialization in a way that works with standard BinaryFormatter, and does not require explicit use of VisionPro serialization surrogates.")]
[Serializable]
public class CogSerialized<T> : ISerializable
{
    private readonly byte[][] _serializedData;

    public CogSerialized(T serializable)
    {
        using CogMemoryStream cogMemoryStream = new CogMemoryStream();
        CogSerializer.SaveObjectToStream(serializable, cogMemoryStream);
        _serializedData = cogMemoryStream.ToByteArrays();
    }

    protected CogSerialized(SerializationInfo info, StreamingContext context)
    {
        // Keys must match GetObjectData: the count comes first, then array0 through
        // array(count-1).
        int @int = info.GetInt32("numArrays");
        _serializedData = new byte[@int][];
        for (int i = 0; i < @int; i++)
        {
            _serializedData[i] = (byte[])info.GetValue($"array{i}", typeof(byte[]));
        }
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        int num = _serializedData.Length;
        info.AddValue("numArrays", num);
        for (int i = 0; i < num; i++)
        {
            info.AddValue($"array{i}", _serializedData[i], typeof(byte[]));
        }
    }

    public T Deserialize()
    {
        using CogMemoryStream source = new CogMemoryStream(_serializedData);
        // Each call loads a new object from the stored bytes, and the cast throws if that object
        // is not a T.
        return (T)CogSerializer.LoadObjectFromStream(source);
    }
}
