/*
 * Static path helpers used by the explorer nodes. They resolve a Windows shortcut's target through
 * the shell link COM object, join a directory and a file name, and take the last segment of a
 * path. No instance state exists.
 */
namespace Cognex.Explorer
{
	using System;
	using System.IO;
	using System.Text;
	using Cognex.Explorer.Win32;

	public class FileNode
	{
		private const int MAX_PATH = 260;

		internal FileNode ()
		{
		}

		public static string GetTargetPath (string fileName)
		{
			string retVal = "";
			// Any exception from loading or reading the link is swallowed, so a failure returns an
			// empty string.
			try
			{
				IShellLinkW shellLink = (IShellLinkW)new ShellLink ();

				IPersistFile file = (IPersistFile)shellLink;
				file.Load (fileName, 0);
				// Get shortcut's target
				StringBuilder path = new StringBuilder (MAX_PATH);
				WIN32_FIND_DATAW wfd = new WIN32_FIND_DATAW ();
				shellLink.GetPath (path, path.Capacity, out wfd, SLGP_FLAGS.SLGP_SHORTPATH);
				retVal = path.ToString ();
			}
			catch
			{
			}
			return retVal;
		}

		public static string GetAbsoluteFileName (string dirPath, string fileName)
		{
			string retVal;

			if (dirPath.StartsWith ("ftp://"))
			{
				retVal = dirPath + "/" + fileName;
			}
			else
			{
				retVal = System.IO.Path.Combine (dirPath, fileName);
			}
			return retVal;
		}

		public static string GetSimpleName (string path)
		{
			string retVal = null;

			char[] separators = new char[2] {'\\', '/'};
			// "C:\x\a.bmp" gives "a.bmp". A name with no separator returns null, not the name
			// itself.
			int index = path.LastIndexOfAny (separators);
			if (index != -1)
			{
				retVal = path.Substring (index + 1);
			}
			return retVal;
		}
	}
}
