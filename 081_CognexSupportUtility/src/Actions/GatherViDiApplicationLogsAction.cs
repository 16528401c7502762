/*
 * Scans the user's roaming vendor folder for every subfolder whose name matches the suite pattern.
 * For each match it copies the "logs" child, keeping its layout, to logs/vidi-suite/<subfolder
 * name>, and it logs a count for each subfolder rather than one total.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
  internal class GatherViDiApplicationLogsAction : ActionToPerformBase
  {
    public override ActionInfo ActionInfo { get; } = new ActionInfo { Category = Category.Vidi };

    public override async Task<ActionResults> PerformAction(ActionsResponder responder)
    {
      DirectoryInfo cognexDataDirectory = GetDirectory(Environment.SpecialFolder.ApplicationData, @"Cognex Corporation");

      foreach (DirectoryInfo vidiSuiteDirectory in cognexDataDirectory.GetDirectories("Cognex ViDi Suite *"))
      {
        DirectoryInfo logPath = new DirectoryInfo(Path.Combine(vidiSuiteDirectory.FullName, "logs"));
        // Subfolders without a "logs" child are skipped silently and get no count line.
        if (!logPath.Exists)
          continue;

        int fileCount = await responder.CopyFilesFromDirectoryPreservingDirectoryStructure(logPath.FullName, $"logs/vidi-suite/{vidiSuiteDirectory.Name}");

        responder.Log(this, $"{fileCount} log files copied for {vidiSuiteDirectory.Name}");
      }
      return ActionResults.Empty;
    }
  }
}
