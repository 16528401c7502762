/*
 * Reads and writes key=value lines in a settings.ini file inside a given directory. The lines are
 * cached in FileData. ReadKey loads them once and keeps using that cache. WriteKey reloads from
 * disk when the file exists, replaces or appends one line, and then rewrites the whole file. Keys
 * match case-insensitively after trimming, and lines without '=' are kept as they are.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Cognex.Explorer.Framework
{
	public class EmulatorSettingsFile
	{
		#region Constructors

		public EmulatorSettingsFile(string directory, bool readOnly)
		{
			FullPath = Path.Combine(directory, FileName);
			ReadOnly = readOnly;
			FileData = null;
		}

		#endregion Constructors

		#region Properties

		public const string FileName = "settings.ini";

		public const string AccessKey = "access";

		public const string AuthorizedFtpDirectoryKey = "authorizedftpdirectory";

		public string FullPath { get; private set; }

		public bool ReadOnly { get; private set; }

		#endregion Properties

		#region Helpers

		/// <summary>
		/// Null until a read succeeds, and set back to null when a read fails, so the next ReadKey
		/// call tries to load the file again.
		/// </summary>
		private List<string> FileData { get; set; }

		private void ReadFileData()
		{
			try
			{
				using (var fileStream = new FileStream(FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (var fileReader = new StreamReader(fileStream, Encoding.ASCII))
				{
					if (FileData == null)
					{
						FileData = new List<string>();
					}
					else
					{
						FileData.Clear();
					}
					string dataLine;
					while ((dataLine = fileReader.ReadLine()) != null)
					{
						FileData.Add(dataLine);
					}
				}
			}
			catch (Exception)
			{
				FileData = null;
				throw;
			}
		}

		#endregion Helpers

		#region ReadKey Methods

		/// <summary>
		/// empty string = key not found
		/// </summary>
		public string ReadKey(string key)
		{
			// The file check comes before the cache check, so a deleted file yields an empty
			// string even when lines are still cached.
			if (!File.Exists(FullPath))
			{
				return string.Empty;
			}

			if (FileData == null)
			{
				try
				{
					ReadFileData();
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}

			if (FileData != null)
			{
				foreach (var line in FileData)
				{
					// The first matching line wins; for example, the line " Access = 1 " matches
					// the key "access" and returns "1".
					int assignIndex = line.IndexOf('=');
					if (assignIndex >= 0)
					{
						string fileKey = line.Substring(0, assignIndex).Trim();
						if (fileKey.Equals(key, StringComparison.OrdinalIgnoreCase))
						{
							return line.Substring(assignIndex + 1).Trim();
						}
					}
				}
			}
			return string.Empty;
		}

		#endregion ReadKey Methods

		#region WriteKey Methods

		private static string StandardizeValue(string value)
		{
			return value?.Trim() ?? string.Empty;
		}

		private bool WriteFileData()
		{
			// FileMode.Create truncates the file, so every cached line, including lines without
			// '=', is written back in order.
			using (var fileStream = new FileStream(FullPath, FileMode.Create, FileAccess.Write, FileShare.None))
			using (var fileWriter = new StreamWriter(fileStream, Encoding.ASCII))
			{
				foreach (var line in FileData)
				{
					fileWriter.WriteLine(line);
				}
				return true;
			}
		}

		/// <returns> false if the file is read-only or the key is empty </returns>
		public bool WriteKey(string key, string value)
		{
			if (ReadOnly)
			{
				return false;
			}

			if (string.IsNullOrEmpty(key))
			{
				return false;
			}

			value = StandardizeValue(value);
			// The key is written as passed, without trimming, while the value has already been
			// trimmed and a null value has become empty.
			var dataLine = string.Format("{0}={1}", key, value);

			if (File.Exists(FullPath))
			{
				// Reloads even when a cache exists, so edits made on disk since the last read are
				// kept; a read failure here propagates to the caller.
				ReadFileData();
			}

			if (FileData == null)
			{
				FileData = new List<string>();
			}

			bool foundKey = false;
			for (int dataIndex = 0; dataIndex < FileData.Count; dataIndex++)
			{
				string line = FileData[dataIndex];

				int assignIndex = line.IndexOf('=');
				if (assignIndex >= 0)
				{
					string fileKey = line.Substring(0, assignIndex).Trim();
					if (fileKey.Equals(key, StringComparison.OrdinalIgnoreCase))
					{
						foundKey = true;
						FileData[dataIndex] = dataLine;
						break;
					}
				}
			}

			if (!foundKey)
			{
				FileData.Add(dataLine);
			}

			return WriteFileData();
		}

		#endregion WriteKey Methods
	}
}
