/*
 * Copies every file under the In-Sight VC Explorer subfolder of the roaming application-data
 * folder, including subfolders, into config_files/isvce_app of the output, using the default "*"
 * pattern and no per-file test.
 */
using System;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    public class CopyIsvceApplicationSettings : CopyDirectoryBase
    {
        public override ActionInfo ActionInfo { get; } = new ActionInfo()
        {
            Name = "Copy ISVCE Settings",
            Description = "Retrieves the setting files for ISVCE app",
            Category = Category.Iscve
        };

        protected override string SourceDirectory => GetDirectoryPath(Environment.SpecialFolder.ApplicationData, "Cognex Corporation\\In-Sight VC Explorer");
        protected override string DestinationDirectory => "config_files/isvce_app";
        protected override string FilesDescription => "ISVCE Setting Files";
    }
}
