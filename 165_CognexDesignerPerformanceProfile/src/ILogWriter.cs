namespace Cognex.Designer.PerformanceProfiler
{
    /// <summary>
    /// Writes a CSV results log. The member comments imply this order: StartLog first, since it
    /// creates the file, then headers and rows, FinalizeLog last.
    /// </summary>
    public interface ILogWriter
    {
        /// <summary>
        /// Creates the log directory and file.  Also writes out the CSV preamble banner.
        /// </summary>
        /// <param name="resultsPath">Directory where the results need to be</param>
        void StartLog(string resultsPath);

        /// <summary>
        /// Writes the header row to the log
        /// </summary>
        /// <param name="headerNames">list of column headers</param>
        void WriteHeaders(params string[] headerNames);

        /// <summary>
        /// Writes a row to the log
        /// </summary>
        /// <param name="dataObjectsToWrite">list of data objects to write to the log</param>
        void WriteRowData(params object[] dataObjectsToWrite);

        /// <summary>
        /// Final checks / cleanup of the log.
        /// </summary>
        void FinalizeLog();
    }
}
