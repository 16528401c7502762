/*
 * Copies only the emulator configuration JSON files from a product folder under the user's
 * Documents into config_files/isvce_emulator.
 */
using System;
using System.IO;

namespace Cognex.SupportUtility.Actions
{
  public class CopyIsvceEmulatorSettings : CopyDirectoryBase
  {
    public override Framework.Category Category => Framework.Category.Iscve;

    protected override DirectoryInfo SourceDirectory => GetDirectory(Environment.SpecialFolder.Personal, @"In-Sight VC Explorer");
    protected override String DestinationDirectory => @"config_files/isvce_emulator";
    protected override String FilesDescription => "Emulator Configuration Files";

    /// <summary>
    /// There are two patterns here, so the base class makes two copy passes and sums their counts;
    /// files that match neither pattern are not copied.
    /// </summary>
    protected override string Filter => "AutoStartingEmulator*.json;__autogenconfig__.json";
  }
}
