/*
 * Copies files from a source directory into a destination folder in the output while keeping the
 * subfolder layout, then logs one total count. Subclasses supply the source, the destination and
 * the description used in the log line.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
	public abstract class CopyDirectoryBase : ActionToPerformBase
	{
    protected abstract DirectoryInfo SourceDirectory { get; }
		protected abstract String DestinationDirectory { get; }
    protected abstract String FilesDescription { get; }

    protected virtual String Filter { get; } = "*";

    public override async Task PerformAction(ActionsResponder responder)
		{
			int count = 0;

			// Each semicolon-separated pattern is one copy pass, and the pass counts are added:
			// "a;b" gives two passes, while the default "*" gives one.
			foreach (String filter in Filter.Split(';'))
			{
				count += await responder.CopyFilesFromDirectoryPreservingDirectoryStructure(SourceDirectory, DestinationDirectory, filter);
			}

			responder.Log(this, $"{count} {FilesDescription} copied");
		}
  }
}
