/*
 * Reads a serialized VisionPro tool block out of a SQLite runtime database. The tool block is
 * looked up by tag name. The first column of the first matching row is parsed as JSON, one Base64
 * token is taken from it, and that token is deserialized into a CogToolBlock. The result is
 * renamed to the caller's component path. A missing row, column or token gives null.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using Newtonsoft.Json.Linq;
using StringTables;

namespace Cognex.Designer.ProjectDiff.Internal.ProjectAccess
{
	public class RuntimeDbToolblockExtractor
	{
		public RuntimeDbToolblockExtractor(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public CogToolBlock GetToolblockByTagName(string tagName, string fullComponentPath)
		{
			SQLiteConnection connection = new SQLiteConnection();
			connection.ConnectionString = this.connectionString;
			using (SQLiteConnection openConnection = connection.OpenAndReturn())
			{
				// The tag name is concatenated straight into the query text, between two fixed
				// fragments.
				using (SQLiteCommand command = new SQLiteCommand(ResourceStrings.TIEfSXtFi0(1268) + tagName + ResourceStrings.TIEfSXtFi0(1364), openConnection))
				{
					using (SQLiteDataReader reader = command.ExecuteReader())
					{
						// Only the first row is read; any further matching rows are ignored.
						reader.Read();
						if (!reader.HasRows || reader.FieldCount < 1)
						{
							return null;
						}
						// The cast yields null when the token is absent, which is handled below.
						string encoded = (string)JObject.Parse(reader.GetString(0)).SelectToken(ResourceStrings.TIEfSXtFi0(1370));
						if (encoded == null)
						{
							return null;
						}
						// This sits outside the try, so a malformed Base64 value throws
						// FormatException to the caller instead of being logged.
						byte[] data = Convert.FromBase64String(encoded);
						try
						{
							using (MemoryStream stream = new MemoryStream(data))
							{
								// If the stream holds some other object type, the cast throws.
								// That exception is logged, and the method returns null.
								CogToolBlock toolBlock = (CogToolBlock)CogSerializer.LoadObjectFromStream(stream);
								if (toolBlock != null)
								{
									toolBlock.Name = (fullComponentPath ?? "");
									return toolBlock;
								}
							}
							return null;
						}
						catch (Exception ex)
						{
							RuntimeDbToolblockExtractor.logger.ErrorException(ex.Message, ex);
						}
						return null;
					}
				}
			}
		}

		private readonly string connectionString;

		private static readonly ILogger logger = LogManager.GetLogger(typeof(RuntimeDbToolblockExtractor));
	}
}
