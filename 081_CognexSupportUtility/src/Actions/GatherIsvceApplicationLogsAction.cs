/*
 * Declares a copy action whose source is the In-Sight VC Explorer\Logs folder under the user's
 * Personal (documents) special folder and whose copies go into logs/isvce, with the copying itself
 * inherited from CopyDirectoryBase. It files under Category.Iscve, which shares its value with
 * Isvs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
    /// <summary>
    /// Retrieves the logs associated with ISVCE
    /// </summary>
    internal class GatherIsvceApplicationLogsAction : CopyDirectoryBase, ICopyLogsAction
    {
        public override ActionInfo ActionInfo { get; } = new ActionInfo {
            Name = "Retrieve ISVCE Logs",
            Description = "Retrieves the log files associated with ISVCE",
            Category = Category.Iscve
        };
        
        protected override string SourceDirectory { 
            get { 
                return GetDirectoryPath(Environment.SpecialFolder.Personal, Path.Combine("In-Sight VC Explorer", "Logs")); 
            }
        }

        protected override string DestinationDirectory => "logs/isvce";
        
        protected override string FilesDescription => "ISVCE Logs";

        /// <summary>
        /// Explicit ICopyLogsAction member that forwards to the inherited GetLogFilesToCleanup.
        /// </summary>
        IEnumerable<FileInfo> ICopyLogsAction.GetLogFilesToCleanup() {
            return GetLogFilesToCleanup();
        }
    }
}
