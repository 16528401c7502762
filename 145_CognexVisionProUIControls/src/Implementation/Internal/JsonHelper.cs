/*
 * Converts tool editor window settings, keyed by string, between JSON and dictionaries using one
 * shared Newtonsoft serializer.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Cognex.VisionProUI.Controls.Internal;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    internal static class JsonHelper
    {
        /// <summary>
        /// Opens the file for reading and deserializes its whole content as a single dictionary.
        /// </summary>
        public static Dictionary<string, ToolEditorWindowSettings> ReadJsonFromFile(string fileName)
        {
            using (var reader = new JsonTextReader(new StreamReader(File.OpenRead(fileName))))
                return s_jsonSerializer.Deserialize<Dictionary<string, ToolEditorWindowSettings>>(reader);
        }

        /// <summary>
        /// Serializes into an in-memory StringBuilder and returns the text without writing a file.
        /// </summary>
        public static string SerializeJsonFromDictionary(Dictionary<string, ToolEditorWindowSettings> dictionary)
        {
            var sb = new StringBuilder();
            s_jsonSerializer.Serialize(new JsonTextWriter(new StringWriter(sb)), dictionary);
            return sb.ToString();
        }

        /// <summary>
        /// Uses default serializer settings.
        /// </summary>
        private static readonly JsonSerializer s_jsonSerializer = new JsonSerializer();
    }
}
