/*
 * Finds a serialized VisionPro tool block in the SQLite configuration database by tag name and
 * loads it. A query returns the blob of the first tag row whose URI contains the tag name. That
 * blob is JSON whose "content" property holds base64 text, which is decoded and passed to
 * CogSerializer. Load errors are logged and give null, and the caller's path becomes the block's
 * name.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Data.SQLite;
using System.IO;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;

namespace Cognex.Designer.ProjectDiff.Internal.ProjectAccess
{
    public class RuntimeDbToolblockExtractor
    {
        private readonly string _connectionString;
        private static readonly ILogger Log = LogManager.GetLogger(typeof(RuntimeDbToolblockExtractor));

        public RuntimeDbToolblockExtractor(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Returns null when no row matches, when "content" is missing, or when deserialization
        /// throws. Invalid base64 is decoded outside the try, so that exception reaches the caller.
        /// </summary>
        public CogToolBlock GetToolblockByTagName(string tagName, string fullComponentPath)
        {
            using (var connection = new SQLiteConnection(_connectionString).OpenAndReturn())
            using (var command = new SQLiteCommand(
                "select blob_data from tags_props as T where T.uri like @tagName", connection))
            {
                // Wrapping in % makes LIKE a substring match, so "Cam1" also matches "x/Cam1/y".
                // Any % or _ inside tagName acts as a wildcard.
                command.Parameters.AddWithValue("@tagName", "%" + tagName + "%");
                using (var reader = command.ExecuteReader())
                {
                    // Only the first row is read, so other matching rows are ignored.
                    reader.Read();
                    if (!reader.HasRows || reader.FieldCount < 1) return null;
                    var base64 = (string)JObject.Parse(reader.GetString(0)).SelectToken("content");
                    if (base64 == null) return null;
                    var xmlBytes = Convert.FromBase64String(base64);
                    try
                    {
                        using (var stream = new MemoryStream(xmlBytes))
                        {
                            var toolBlock = (CogToolBlock)CogSerializer.LoadObjectFromStream(stream);
                            // A null path gives the block an empty name rather than keeping its
                            // serialized name.
                            if (toolBlock != null) toolBlock.Name = fullComponentPath ?? "";
                            return toolBlock;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorException(ex.Message, ex);
                        return null;
                    }
                }
            }
        }
    }
}
