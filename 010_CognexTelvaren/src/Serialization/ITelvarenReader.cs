using System;

namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// Reads the values of one serialized object in the order they were written.
    /// </summary>
    public interface ITelvarenReader
    {
        /// <summary>
        /// The number of values of the current object not read yet.
        /// </summary>
        int ValueCount { get; }
        bool ReadBoolean();
        byte ReadByte();
        short ReadInt16();
        int ReadInt32();
        long ReadInt64();
        float ReadSingle();
        double ReadDouble();
        string ReadString();
        DateTime ReadDateTime();
        Guid ReadGuid();
        Array ReadArray(Type elementType);
        object ReadObject();
        ITelvarenByteStringReader ReadByteString();
    }
}
