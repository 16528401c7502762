/*
 * Declares a log writer that is started with a results path, given header names and row values as
 * params arrays, and finalized.
 */
namespace Cognex.Designer.PerformanceProfiler
{
    public interface ILogWriter
    {
        void FinalizeLog();
        void StartLog(string resultsPath);
        void WriteHeaders(params string[] headerNames);
        void WriteRowData(params object[] dataObjectsToWrite);
    }
}
