using System.IO;

namespace Cognex.Dependency
{
    /// <summary>
    /// A dependency injection interface to be used by classes that read or write structured data.
    /// </summary>
public interface ISerializer
{
    /// <summary>
    /// Deserialize the stream content into the given type.
    /// </summary>
    /// <remarks>By the end of this method, the stream will be closed.</remarks>
    T Deserialize<T>(Stream reader);

    /// <summary>
    /// Deserialize the string content into the given type.
    /// </summary>
    T Deserialize<T>(string text);

    /// <summary>
    /// Serialize an object into the given writer.
    /// </summary>
    /// <remarks>By the end of this method, the stream will be closed.</remarks>
    void Serialize<T>(Stream stream, T value);

    /// <summary>
    /// Serialize an object into a string.
    /// </summary>
    string Serialize<T>(T value);
}
}
