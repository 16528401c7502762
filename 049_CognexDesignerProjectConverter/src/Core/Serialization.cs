using System.IO;
using Cognex.Designer.ProjectConverter.Json;

namespace Cognex.Designer.ProjectConverter.Core
{
    /// <summary>
    /// The JSON half of the serialization helpers that 049's start calls (not in the sources; the rest of the class is
    /// 428's Core/Serialization.cs).
    /// </summary>
    public static partial class Serialization
    {
        /// <summary>
        /// Writes the value as the converter's JSON into a new file at the path (an existing file is overwritten).
        /// </summary>
        public static void SaveJson(object value, string path)
        {
            using (var stream = File.Create(path))
            {
                DefaultJsonSerializer.Serialize(value, stream);
            }
        }
    }
}
