/*
 * Copies files whose names start with Cognex_ViDi_Suite_ from the temp folder into
 * logs/vidisuite-installer of the output.
 */
using System.Collections.Generic;
using System.IO;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    internal class GatherViDiSuiteInstallerLogsAction : CopyDirectoryBase, ICopyLogsAction
    {
        public override ActionInfo ActionInfo { get; } = new ActionInfo()
        {
            Name = "Retrieve VidiSuite Installer Logs",
            Description = "Retrieves the logs for the VidiSuite installer",
            Category = Category.Iscve
        };

        protected override string SourceDirectory => Path.GetTempPath();
        /// <summary>
        /// The copy searches only the temp folder itself, not its subfolders.
        /// </summary>
        protected override bool IncludeSubdirectories => false;
        protected override string DestinationDirectory => "logs/vidisuite-installer";
        protected override string Filter => "Cognex_ViDi_Suite_*";
        protected override string FilesDescription => "ViDiSuite installer logs";

        IEnumerable<FileInfo> ICopyLogsAction.GetLogFilesToCleanup() => GetLogFilesToCleanup();
    }
}
