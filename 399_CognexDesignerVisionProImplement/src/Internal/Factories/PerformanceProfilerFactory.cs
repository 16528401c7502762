namespace Cognex.Designer.VisionPro.Implementation.Internal.Factories
{
    using System;
    using System.Composition;

    using Cognex.Designer.Core;
    using Cognex.Designer.PerformanceProfiler;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.VisionPro.Implementation.Internal.Profiler;
    using R = Cognex.Designer.VisionPro.Implementation.Strings;

    /// <summary>
    /// Represents factory class that creates performance profiler.
    /// </summary>
    [Export(typeof(IPerformanceProfilerFactory))]
    internal class PerformanceProfilerFactory : IPerformanceProfilerFactory
    {
        #region Public methods.

        /// <summary>
        /// Creates a <see cref="TaskPerformanceProfiler"/> for target object.
        /// </summary>
        /// <param name="targetObject">Target object for task performance profiler.</param>
        /// <returns>Instance of performance profiler.</returns>
        public IPerformanceProfiler Create(object targetObject)
        {
            IApplicationComponent appComponent = targetObject as IApplicationComponent;
            // Only a Task gets a profiler; every other type, and null, reaches the throw below.
            Task task = targetObject as Task;
            if (task != null)
            {
                return new TaskPerformanceProfiler(task, new CsvFileLogWriter());
            }

            // The error names the component's handle when the target is an application component
            // with a handle; otherwise the target object itself is formatted.
            throw new Exception(string.Format(R.Error_UnknowApplicationComponentImplementation, appComponent?.Handle?.Name ?? targetObject));
        }

        #endregion
    }
}
