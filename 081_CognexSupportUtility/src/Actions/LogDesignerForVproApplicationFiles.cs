/*
 * Copies logs from two places into the output. Files starting with CD_Log in a Logs folder at the
 * root of the system drive go to logs/cdvp/2.x, and the Logs folder under the user's Documents
 * goes to logs/cdvp. One combined count is logged.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
	internal class LogDesignerForVproApplicationFiles : ActionToPerformBase
	{
		private string LogsDirectory
		{
			get
			{
				return Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.Personal),
					@"Cognex Designer\Logs");
			}
		}
    
		private string OldLogsDirectoryPath
		{
			get
			{
				// GetPathRoot of the system directory gives the drive root: C:\Windows\system32
				// yields C:\, so this path becomes C:\Logs.
				return Path.Combine(
					Path.GetPathRoot(Environment.SystemDirectory),
					"Logs");
			}
		}

		public override ActionInfo ActionInfo { get; } = new ActionInfo { Category = Category.Cdvp };

		public override async Task<ActionResults> PerformAction(ActionsResponder responder)
		{
			var sourceDirectory = new DirectoryInfo(LogsDirectory);
			var oldLogsDirectory = new DirectoryInfo(OldLogsDirectoryPath);

			// The two copies run one after the other, and their counts are added into a single
			// total.
			int count = await responder.CopyFilesFromDirectory(oldLogsDirectory, @"logs/cdvp/2.x", "CD_Log*");
			count += await responder.CopyFilesFromDirectory(sourceDirectory, @"logs/cdvp");

			responder.Log(this, $"{count} CDVP logs copied");
			return ActionResults.Empty;
		}
	}
}
