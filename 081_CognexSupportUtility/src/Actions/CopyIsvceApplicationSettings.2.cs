/*
 * Copies every file under a subfolder of the current user's roaming application data into
 * config_files/isvce_app, using the base class's default "*" filter.
 */
using System;
using System.IO;

namespace Cognex.SupportUtility.Actions
{
  public class CopyIsvceApplicationSettings : CopyDirectoryBase
  {
    public override Framework.Category Category => Framework.Category.Iscve;

    protected override DirectoryInfo SourceDirectory => GetDirectory(Environment.SpecialFolder.ApplicationData, @"Cognex Corporation\In-Sight VC Explorer");
    protected override String DestinationDirectory => @"config_files/isvce_app";
    protected override String FilesDescription => "ISVCE Setting Files";
  }
}
