/*
 * Copies files from a configs subfolder of the machine-wide application data folder into
 * config_files/insight-vidi-pc/ through the base copy logic. Here the source is a path string from
 * GetDirectoryPath, and the category is carried by ActionInfo.
 */
using System;
using System.IO;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
  internal class GatherInSightViDiPcConfigurationFiles : CopyDirectoryBase
  {
    public override ActionInfo ActionInfo { get; } = new ActionInfo { Category = Category.Iscve };

    protected override String SourceDirectory => GetDirectoryPath(Environment.SpecialFolder.CommonApplicationData, @"Cognex\In-Sight\In-Sight ViDi PC\configs");
    protected override String DestinationDirectory => @"config_files/insight-vidi-pc/";
    protected override String FilesDescription => "In-Sight ViDi PC Configuration Files";
  }
}
