/*
 * Profiles one named target: Start with an output folder, then Stop.
 */
namespace Cognex.Designer.PerformanceProfiler
{
    public interface IPerformanceProfiler
    {
        string TargetName { get; }
        void Start(string outputFolder);
        void Stop();
    }
}
