/*
 * Copies a local directory tree onto a controller path. The destination is resolved first. If it
 * is missing, it is created. If it exists, it is deleted and recreated when overwrite is set,
 * reused when only merge is set, and otherwise rejected. Subdirectories are created before files
 * are uploaded, and each step's success is AND-ed into the result.
 */
using System;
using System.Composition;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Cognex.Diagnostics.Utility;
using Cognex.Remoting.CogSocket.Message;

namespace Cognex.Designer.Remote.FileSystem
{
	public partial class ControllerFileSystem : IControllerFileSystem
	{
		private async Task<bool> UploadDirectoryAsync(string src, ControllerFile dst, bool overwrite, bool merge, Regex filter)
		{
			if (Directory.Exists(src))
			{
				if (!await ResolveAsync(dst, false).ConfigureAwait(continueOnCapturedContext: false))
				{
					return false;
				}
				if (!dst.Exists)
				{
					await MakeDirectoryAsync(dst).ConfigureAwait(continueOnCapturedContext: false);
				}
				else if (overwrite)
				{
					await DeleteAsync(dst, recursive: true).ConfigureAwait(continueOnCapturedContext: false);
					await MakeDirectoryAsync(dst).ConfigureAwait(continueOnCapturedContext: false);
				}
				else if (!merge)
				{
					throw new Exception("Destination path already exists.");
				}

				bool result = true;
				// Folders are created first so that each file's parent folder exists when the file
				// is uploaded. A failed folder only clears the result; the loop still continues.
				foreach (ProjectContentDirectory directory in factory.GetFactory().GetProjectDirectoryEnumerator(src).GetDirectories())
				{
					ControllerFile targetDirectory = new ControllerFile(dst.ConInfo, dst.Path + "/" + directory.RelativePath);
					result &= await MakeDirectoryAsync(targetDirectory).ConfigureAwait(continueOnCapturedContext: false);
				}
				foreach (ProjectContentFile file in factory.GetFactory().GetProjectDirectoryEnumerator(src).GetFiles())
				{
					// A null filter uploads every file. Otherwise only the file name is matched,
					// not its relative path.
					if (filter != null && !filter.IsMatch(Path.GetFileName(file.FullPath) ?? string.Empty))
					{
						continue;
					}
					ControllerFile targetFile = new ControllerFile(dst.ConInfo, dst.Path + "/" + file.RelativePath);
					// overwrite | merge is true in merge mode as well, so existing files get
					// replaced.
					result &= await UploadAsync(file.FullPath, targetFile, overwrite | merge).ConfigureAwait(continueOnCapturedContext: false);
				}
				return result;
			}
			if (!File.Exists(src))
			{
				throw new FileNotFoundException();
			}
			throw new InvalidOperationException("Destination path already exists.");
		}
	}
}
