/*
 * Copies the Logs subfolder of a product folder under the user's Documents into logs/isvs through
 * the base copy logic, with the source given as a path string.
 */
using System;
using System.IO;

namespace Cognex.SupportUtility.Actions
{
  internal class GatherIsvsApplicationLogsAction : CopyDirectoryBase
  {
    public override Framework.ActionInfo ActionInfo { get; } = new Framework.ActionInfo { Category = Framework.Category.Iscve };

    protected override String SourceDirectory => GetDirectoryPath(Environment.SpecialFolder.Personal, @"In-Sight Vision Suite\Logs");
    protected override String DestinationDirectory => @"logs/isvs";
    protected override String FilesDescription => "ISVS Logs";
  }
}
