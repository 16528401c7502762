/*
 * Builds a profiler for a target object passed as a plain object.
 */
namespace Cognex.Designer.PerformanceProfiler
{
    public interface IPerformanceProfilerFactory
    {
        IPerformanceProfiler Create(object targetObject);
    }
}
