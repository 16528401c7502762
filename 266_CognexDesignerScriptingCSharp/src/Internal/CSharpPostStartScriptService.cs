/*
 * Runs the compile-result logging step during application start and reports it through the
 * background loading interface. OnStart hands LogCompilationResults to the thread pool and then
 * blocks on that task, so start does not return until logging finishes. GetBackgroundLoadingTask
 * hands back that same task afterwards. Completion as seen by IsBackgroundTaskComplete comes
 * separately, from the background compiler's CompilationCompleted event, whose handler sets a flag
 * and detaches itself after its first call.
 */
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;
using Layer = Cognex.Designer.Core.ObjectModel.Internal.LayerAttribute;
using TypeName = Cognex.Designer.Core.TypeNameAttribute;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    /// <summary>
    /// This service logs results from the script compiler when the application is launched. It is started after the
    /// CSharpScriptService and the other services.
    /// </summary>
    [TypeNameAttribute(nameof(CSharpPostStartScriptService))]
    [LayerAttribute(ApplicationLayer.MainModelInitialization, double.MaxValue)]
    partial class CSharpPostStartScriptService : ApplicationService, IBackgroundLoadingService
    {
        readonly CSharpBackgroundCompiler _backgroundCompiler;
        readonly CSharpScriptService _cSharpScriptService;
        readonly ExperimentalSettings _experimentalSettings;
        readonly ITelemetryService telemetryService = TelemetryServiceManager.GetInstance();
        private static readonly ILogger s_logger = LogManager.GetLogger(typeof(CSharpPostStartScriptService));

        private bool _isComplete;
        private Task _backgroundTask;

        public CSharpPostStartScriptService(CSharpBackgroundCompiler backgroundCompiler, CSharpScriptService cSharpScriptService, ExperimentalSettings experimentalSettings)
        {
            _backgroundCompiler = backgroundCompiler;
            _cSharpScriptService = cSharpScriptService;
            _experimentalSettings = experimentalSettings;
        }

        /// <inheritdoc />
        protected override string GetServiceName()
        {
            return nameof(CSharpPostStartScriptService);
        }

        /// <summary>
        /// Taskwrapper around CompilationCompleted event.
        /// </summary>
        private void TaskWrapper_CompilationCompleted(object sender, CompileResultsEventArgs e)
        {
            _isComplete = true;

            // We only need to know once that the task has been completed.
            _backgroundCompiler.CompilationCompleted -= TaskWrapper_CompilationCompleted;
        }

        /// <inheritdoc />
        protected override void OnStart()
        {
            // Task.Run moves the work off the calling thread, but Wait makes OnStart synchronous,
            // and any exception thrown by LogCompilationResults surfaces here wrapped in an
            // AggregateException.
            _backgroundTask = Task.Run(() => LogCompilationResults());
            _backgroundTask.Wait();
        }

        /// <inheritdoc />
        protected override void OnStop()
        {
        }

        /// <inheritdoc />
        public string GetName()
        {
            return "C# .NET Load Results";
        }

        /// <inheritdoc />
        public bool IsBackgroundTaskComplete()
        {
            // Reads the compiler event flag, not _backgroundTask, so this can still be false after
            // OnStart has returned if CompilationCompleted has not been raised yet.
            return _isComplete;
        }

        /// <inheritdoc />
        public Task GetBackgroundLoadingTask()
        {
            // Before OnStart has run there is no task, so callers that await this get an already
            // completed task instead of null.
            if (_backgroundTask == null)
                return Task.CompletedTask;
            return _backgroundTask;
        }
    }
}
