using System.Diagnostics;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    // The rest of CSharpPostStartScriptService (CSharpPostStartScriptService.cs): the job its OnStart runs.
    partial class CSharpPostStartScriptService
    {
        /// <summary>
        /// Follows the background compiler until it reports, and, when an experimental setting loads
        /// scripts in the background, waits for the C# script service's loading and logs how long it took.
        /// </summary>
        private void LogCompilationResults()
        {
            _backgroundCompiler.CompilationCompleted += TaskWrapper_CompilationCompleted;
            if (!_experimentalSettings.ShouldLoadGroupsConcurrently && !_experimentalSettings.ShouldBackgroundLoadTasks)
                return;
            var stopwatch = Stopwatch.StartNew();
            var task = _cSharpScriptService.GetBackgroundLoadingTask();
            if (!task.IsCompleted)
                task.Wait();
            s_logger.Trace($"{_cSharpScriptService.GetName()} completed in {(int)stopwatch.Elapsed.TotalSeconds} seconds");
        }
    }
}
