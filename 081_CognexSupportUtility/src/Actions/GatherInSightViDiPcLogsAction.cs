/*
 * Copies the log folder found under each subfolder of the In-Sight ViDi PC folder in common
 * application data into logs/insight-vidi-pc. The '*' in the source path routes the copy through
 * the responder's versioned-directory handling, which adds each matching subfolder's name to the
 * destination path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    internal class GatherInSightViDiPcLogsAction : CopyDirectoryBase, ICopyLogsAction
    {
        public override ActionInfo ActionInfo { get; } = new ActionInfo()
        {
            Name = "Retrieve In-Sight ViDi PC Logs",
            Description = "Retrieves the logs associated with In-Sight ViDi PC",
            Category = Category.Iscve
        };

        protected override string SourceDirectory => GetDirectoryPath(Environment.SpecialFolder.CommonApplicationData, @"Cognex\In-Sight\In-Sight ViDi PC\*\log");
        protected override string DestinationDirectory => "logs/insight-vidi-pc";
        protected override string FilesDescription => "In-Sight ViDi PC Logs";

        IEnumerable<FileInfo> ICopyLogsAction.GetLogFilesToCleanup() => GetLogFilesToCleanup();
    }
}
