using System;

namespace Cognex.Explorer.Common.Report
{
    /// <summary>
    /// Report node class for target node.
    /// </summary>
    [Serializable]
    public class TargetReport : TargetReportNode
    {
        /// <summary>
        /// Adds no behavior; the header is passed straight to the base node.
        /// </summary>
        public TargetReport(string header):base(header) {
        }
    }
}
