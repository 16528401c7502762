/*
 * Declares a factory that builds a profiler from a target object of any type.
 */
namespace Cognex.Designer.PerformanceProfiler {
    public interface IPerformanceProfilerFactory {
        IPerformanceProfiler Create(object targetObject);
    }
}
