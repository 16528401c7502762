// A helper that the blob library's serialization constructors call and no file held: whether a
// serialized stream carries a named entry (older streams lack some).
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Blob
{
    internal static class SerializationHelpers
    {
        /// <summary>True when info holds an entry named name.</summary>
        public static bool HasEntry(SerializationInfo info, string name)
        {
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == name)
                    return true;
            }
            return false;
        }
    }
}
