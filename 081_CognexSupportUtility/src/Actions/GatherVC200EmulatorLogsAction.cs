/*
 * Gathers logs for the emulator instances under a machine-wide application data folder. Each
 * immediate subfolder that has a "log" child is copied, keeping its layout, to
 * logs/vc200-emulators/<subfolder name>, and one total count is logged at the end.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
  internal class GatherVC200EmulatorLogsAction : ActionToPerformBase
  {
    public override ActionInfo ActionInfo { get; } = new ActionInfo { Category = Category.Iscve };

    protected DirectoryInfo SourceDirectory => GetDirectory(Environment.SpecialFolder.CommonApplicationData, @"Cognex\In-Sight\Emulators\vc200");
    protected String FilesDescription => "VC200 Emulator Logs";

    public override async Task<ActionResults> PerformAction(ActionsResponder responder)
    {
      int total = 0;

      // If the emulator root folder is absent, GetDirectories throws. ExecuteDirectly in the
      // runner then logs the exception, and no count line is written.
      foreach (DirectoryInfo directory in SourceDirectory.GetDirectories())
      {
        DirectoryInfo logDirectory = new DirectoryInfo(Path.Combine(directory.FullName, "log"));
        // Subfolders without a "log" child are skipped and add nothing to the total.
        if (!logDirectory.Exists)
          continue;

        String folderName = $"logs/vc200-emulators/{directory.Name}";
        int count = await responder.CopyFilesFromDirectoryPreservingDirectoryStructure(logDirectory.FullName, folderName);
        total += count;
      }

      responder.Log(this, $"{total} {FilesDescription} copied");
      return ActionResults.Empty;
    }
  }
}
