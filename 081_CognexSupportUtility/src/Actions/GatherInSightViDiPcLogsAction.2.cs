/*
 * Copies the log subfolder of a product folder in the machine-wide application data folder into
 * logs/insight-vidi-pc, using the base class's default "*" filter.
 */
using System;
using System.IO;
using Environment = System.Environment;

namespace Cognex.SupportUtility.Actions
{
  internal class GatherInSightViDiPcLogsAction : CopyDirectoryBase
  {
    public override Framework.Category Category => Framework.Category.Iscve;

    protected override DirectoryInfo SourceDirectory => GetDirectory(Environment.SpecialFolder.CommonApplicationData, @"Cognex\In-Sight\In-Sight ViDi PC\log");
    protected override String DestinationDirectory => @"logs/insight-vidi-pc";
    protected override String FilesDescription => "In-Sight ViDi PC Logs";
  }
}
