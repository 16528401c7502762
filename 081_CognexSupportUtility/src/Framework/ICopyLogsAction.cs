using System.Collections.Generic;
using System.IO;

namespace Cognex.SupportUtility.Framework {
    /// <summary>
    /// Direcetly implemented by the CopyDirectoryBase class, this allows it
    /// to avoid specifying the return type in the interface and derived class
    /// both Orthagonally implemented here to avoid double inheritance from
    /// diamond problem.
    /// Not the greatest solution, but there are about four copy actions
    /// that use this mechanism.
    /// </summary>
    public interface ICopyLogsAction {
        /// <summary>
        /// Identifies the log files to potentially cleanup.
        /// </summary>
        /// <returns></returns>
        IEnumerable<FileInfo> GetLogFilesToCleanup();
    }
}
