/*
 * Exported through System.Composition as the IPerformanceProfilerFactory, this factory builds
 * profilers for target objects: a Task gets a TaskPerformanceProfiler, and any other target makes
 * Create throw.
 */
namespace Cognex.Designer.VisionPro.Implementation.Internal.Factories
{
    using Cognex.Designer.Core;
    using Cognex.Designer.PerformanceProfiler;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.VisionPro.Implementation.Internal.Profiler;
    using System.Composition;

    [Export(typeof(IPerformanceProfilerFactory))]
    internal class PerformanceProfilerFactory : IPerformanceProfilerFactory
    {
        public IPerformanceProfiler Create(object targetObject)
        {
            // This cast is used only by the error message, to name a non-Task target by its
            // handle.
            var appComp = targetObject as IApplicationComponent;
            var task = targetObject as Task;

            if (task != null)
            {
                return new TaskPerformanceProfiler(task);
            }
            else
            {
                // The message uses the component's handle name when present, otherwise the target
                // object itself.
                throw new System.Exception(
                    string.Format(
                        Resources.Tasks.Implementation.Properties.StringResources.Error_Profiler_UnknownTargetType,
                        appComp?.Handle?.Name ?? targetObject));
            }
        }
    }
}
