/*
 * Copies recently created crash dumps from the CrashDumps folder in local application data,
 * including subfolders, into crashdumps, and exposes the base class's cleanup list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    internal class GatherPcCrashDumpsAction : CopyDirectoryBase, ICopyLogsAction
    {
        public override ActionInfo ActionInfo { get; } = new ActionInfo()
        {
            Name = "Retrieve crash dumps from user's PC",
            Description = "Retrieves the crash dumps on the PC from %LOCALAPPDATA%\\CrashDumps",
            Category = Category.Default
        };

        protected override string SourceDirectory => GetDirectoryPath(Environment.SpecialFolder.LocalApplicationData, "CrashDumps");
        protected override string DestinationDirectory => "crashdumps";

        protected override string FilesDescription => "PC Crash Dumps";
        /// <summary>
        /// Keeps files created within the last five days, measured against the clock each time the
        /// predicate runs. At noon UTC on a given day, a dump created at 11:00 UTC five days
        /// earlier is skipped.
        /// </summary>
        protected override Predicate<FileInfo> FileFilter => fi => fi.CreationTimeUtc >= DateTime.UtcNow - TimeSpan.FromDays(5);

        IEnumerable<FileInfo> ICopyLogsAction.GetLogFilesToCleanup() => GetLogFilesToCleanup();
    }
}
