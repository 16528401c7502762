/*
 * Writes a text listing of a directory tree into a named output file. The file starts with a
 * heading line, then has one "|>" line for each directory and one "|-" line for each file with its
 * size, and each level is indented one step deeper. At each level the files come before the
 * subdirectories, and .dll files get extra version details. A missing root only logs two messages
 * and creates no file.
 */
using System.IO;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Utility;

namespace Cognex.SupportUtility.Actions
{
  public abstract class DirectoryListingActionBase : ActionToPerformBase
	{
		public abstract DirectoryInfo PathToList { get; }
    public abstract string OutputFileName { get; }

    public override Task PerformAction(ActionsResponder responder)
		{
			DirectoryInfo directory = PathToList;
			if (!directory.Exists)
			{
				responder.Log(this, $"Path `{directory.FullName}` does not exist.");
				responder.Log(this, "Early Exit - missing directory");
				return Task.CompletedTask;
			}
			using (Stream outputStream = responder.GetFileStream(OutputFileName))
				using (var writer = new IndentAwareTextWriter(new StreamWriter(outputStream)))
				{
					writer.WriteLine($"## Contents of `{directory.FullName}`:");
					WriteEntry(responder, writer, directory);
				}

			return Task.CompletedTask;
		}

		private void WriteEntry(ActionsResponder responder, IndentAwareTextWriter stream, DirectoryInfo directory)
		{
			stream.WriteLine($"|> {directory.Name}");

			// An exception while reading one directory is logged and ends only that directory's
			// listing. Lines already written stay in the file, and the parent carries on with its
			// remaining entries.
			try
			{
				using (stream.Indent())
				{
					foreach (FileInfo file in directory.GetFiles("*"))
						WriteEntry(responder, stream, file);

					foreach (DirectoryInfo subdirectory in directory.GetDirectories("*"))
						WriteEntry(responder, stream, subdirectory);
				}
			}
			catch (System.Exception e)
			{
				responder.LogException(this, $"Accessing directory {directory.Name}", e);
			}
		}

		private void WriteEntry(ActionsResponder responder, IndentAwareTextWriter stream, FileInfo fileEntry)
		{
			// The size is right-aligned in 10 characters, so a 2048-byte file gives "|-
			// 2048, name".
			stream.Write($"|- {fileEntry.Length, 10}, {fileEntry.Name}");

			// The version lookups are best effort, and each has its own empty catch. A file that
			// is not an assembly still gets its FileVersion details, and if both lookups fail only
			// the size line remains.
			if (fileEntry.Extension.Equals(".dll", System.StringComparison.InvariantCultureIgnoreCase))
			{
				try
				{
					System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileEntry.FullName);
					stream.WriteLine();
					// The prefix is 15 characters wide: 3 for "|- ", 10 for the size and 2 for ",
					// ". Padding by 15 therefore lines the version details up under the file name
					// above.
					stream.Write("".PadLeft(15));
					stream.Write($"^ FileVersion=`{versionInfo.FileVersion}`");
					stream.Write($"\t^ ProductVersion=`{versionInfo.ProductVersion}`");
				}
				catch
				{
				}

				try
				{
					stream.Write($"\t^ AssemblyVersion=`{System.Reflection.AssemblyName.GetAssemblyName(fileEntry.FullName).Version}`");
				}
				catch
				{
				}
			}

			// This ends the entry in every case, whether or not version details were written.
			stream.WriteLine();
		}
	}
}
