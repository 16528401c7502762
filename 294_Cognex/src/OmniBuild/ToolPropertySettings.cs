using System;

namespace Cognex.OmniBuild
{
    /// <summary>
    /// This is a class that contains all of the tool properties that the user can change in
    /// the diagnostics UI.
    /// </summary>
    [Serializable]
    public sealed class ToolPropertySettings
    {
        /// <summary>
        /// Whether or not the statistics are logged during a run.
        /// </summary>
        public bool statisticsLoggingEnabled;

        /// <summary>
        /// Whether the tool failure is going to cause the run to fail.
        /// </summary>
        public bool flagCriticalFailure;

        /// <summary>
        /// The name of the tool in question.
        /// </summary>
        public string toolName;

        /// <summary>
        /// The name of the group that contains the tool.  This is null if the tool is not in a group.
        /// </summary>
        public string groupName;
    }
}
