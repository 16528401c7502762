/*
 * Holds an entry's full path and folder flag, and splits the path at its last backslash or slash
 * into a directory part and a name.
 */
using System;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// Store the information for an entry in a folder.
	/// </summary>
	public class TelvarenFolderEntry
	{
		public string FullPath {get; private set;}
		public bool IsFolder { get; private set; }
		public string Path
		{
			get
			{
				// Keeps the trailing separator, so "a/b.txt" gives "a/"; with no separator, -1
				// plus 1 yields an empty path and Name returns the whole string.
				return FullPath.Substring(0, FullPath.LastIndexOfAny(new Char[] { '\\', '/' }) + 1);
			}
		}
		public string Name
		{
			get
			{
				return FullPath.Substring(FullPath.LastIndexOfAny(new Char[] { '\\', '/' }) + 1);
			}
		}

		public TelvarenFolderEntry(string fullPath, bool isFolder)
		{
			FullPath = fullPath;
			IsFolder = isFolder;
		}
	}
}
