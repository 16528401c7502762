/*
 * Declares a copy action that takes files matching the Cognex_In-Sight_VC_Software_* pattern from
 * the top level of the user's temp folder and places them under logs/isvce-installer. Subfolders
 * of the temp folder are not searched, and the copying itself is inherited from CopyDirectoryBase.
 */
using System.Collections.Generic;
using System.IO;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Retrieves the logs from the installer of ISVCE
    /// </summary>
    internal class GatherIsvceInstallerLogsAction : CopyDirectoryBase, ICopyLogsAction
    {
        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Retrieve ISVCE Installer Logs",
            Description = "Retrieves the logs for the ISVCE installer",
            Category = Category.Iscve
        };

        protected override string SourceDirectory => Path.GetTempPath();
        protected override bool IncludeSubdirectories => false;
        protected override string DestinationDirectory => "logs/isvce-installer";
        protected override string Filter => "Cognex_In-Sight_VC_Software_*";
        protected override string FilesDescription => "ISVCE installer logs";

        /// <summary>
        /// Makes the inherited cleanup list reachable through the ICopyLogsAction interface by
        /// forwarding to the base method.
        /// </summary>
        IEnumerable<FileInfo> ICopyLogsAction.GetLogFilesToCleanup() {
            return GetLogFilesToCleanup();
        }
    }
}
