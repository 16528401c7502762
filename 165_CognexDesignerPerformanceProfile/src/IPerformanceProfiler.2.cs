/*
 * Declares a profiler, identified by a target name, that is started with an output folder and
 * later stopped.
 */
namespace Cognex.Designer.PerformanceProfiler {
    public interface IPerformanceProfiler {
        string TargetName { get; }
        void Start(string outputFolder);
        void Stop();
    }
}
