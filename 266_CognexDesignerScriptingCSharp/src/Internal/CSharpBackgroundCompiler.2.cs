/*
 * Blocks service startup until the C# script service finishes its background load, timing the wait
 * and logging how long it took. The constructor subscribes to the background compiler's completion
 * event, and the first completion sets the flag that IsBackgroundTaskComplete reports, then
 * unsubscribes. OnStart runs the wait on the thread pool but then waits for it, so startup stays
 * blocked until it ends. A compile-error exception type formats its errors one per line.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    [Layer( ApplicationLayer.Scripting, double.MaxValue )]
    [TypeName( "CSharpPostStartScriptService" )]
    internal class CSharpPostStartScriptService : ApplicationService, IBackgroundLoadingService
    {
        private static readonly ILogger Log = LogManager.GetLogger( typeof( CSharpPostStartScriptService ) );

        private readonly CSharpBackgroundCompiler _backgroundCompiler;
        private readonly CSharpScriptService _cSharpScriptService;
        private readonly ExperimentalSettings _experimentalSettings;
        private readonly ITelemetryService _telemetry;

        private bool _backgroundTaskIsCompleted;
        private Task _backgroundTask;

        public CSharpPostStartScriptService( 
            CSharpBackgroundCompiler backgroundCompiler,
            CSharpScriptService cSharpScriptService,
            ExperimentalSettings experimentalSettings )
        {
            _telemetry = TelemetryServiceManager.GetInstance();
            _backgroundCompiler = backgroundCompiler;
            _cSharpScriptService = cSharpScriptService;
            _experimentalSettings = experimentalSettings;
            // Subscribing in the constructor rather than in OnStart means a completion raised
            // before this service starts still sets the flag.
            _backgroundCompiler.CompilationCompleted += this.CompileCompleted;
        }

        protected override string GetServiceName()
        {
            return "C# Post-Start Script Service"; 
        }

        private void CompileCompleted( object sender, CompileResultsEventArgs e )
        {
            _backgroundTaskIsCompleted = true;
            // After the first completion the handler is detached, so the flag stays true and later
            // compilations no longer reach this service.
            _backgroundCompiler.CompilationCompleted -= this.CompileCompleted;
        }

        protected override void OnStart()
        {
            _backgroundTask = Task.Run( this.BackgroundLoadWrapper );
            // Waiting here makes OnStart return only after the wrapper finishes; an exception
            // thrown inside it surfaces as an AggregateException.
            _backgroundTask.Wait();
        }

        private void BackgroundLoadWrapper()
        {
            // When neither experimental setting is on, the wrapper returns at once and nothing is
            // logged or waited on.
            if ( _experimentalSettings.ShouldLoadGroupsConcurrently || _experimentalSettings.ShouldBackgroundLoadTasks )
            {
                //Do the loading in the background if the setting is enabled
                var stopWatch = new Stopwatch();
                stopWatch.Start();
                Log.Trace( "Task started" );
                var task = _cSharpScriptService.GetBackgroundLoadingTask();

                // The wait below has no limit; this value only decides whether a warning is logged
                // after the load ends, e.g. a 45-second load completes normally and then logs the
                // warning.
                int timeOutInSeconds = 30;
                if ( !task.IsCompleted )
                {
                    task.Wait();
                }

                stopWatch.Stop();
                TimeSpan span = stopWatch.Elapsed;
                if ( span.TotalSeconds > timeOutInSeconds )
                {
                    Log.Warn( $"Background processing of { _cSharpScriptService.GetName() } timed out after { timeOutInSeconds } seconds" );
                }

                TimeSpan runningTime = stopWatch.Elapsed;
                // The cast truncates, so 12.9 seconds is logged as 12.
                Log.Trace( $"{_cSharpScriptService.GetName()} Completed In { (int)runningTime.TotalSeconds } seconds" );
            }
        }

        protected override void OnStop()
        {
        }

        public string GetName()
        {
            return "CSharpScriptService";
        }

        public bool IsBackgroundTaskComplete()
        {
            return _backgroundTaskIsCompleted;
        }

        public Task GetBackgroundLoadingTask()
        {
            // Before OnStart has run, callers get an already completed task instead of null.
            if ( _backgroundTask == null )
                return Task.CompletedTask;

            return _backgroundTask;
        }
    }

    /// <summary>
    /// Exception that represents compile errors of scripts
    /// </summary>
    public class CSharpScriptCompileException : Exception
    {
        /// <summary>
        /// get errors
        /// </summary>
        public ScriptCompileError[] Errors { get; private set; }

        private static string ErrorsToString( ScriptCompileError[] errors )
        {
            return $"Script compile error:{Environment.NewLine}{string.Join( Environment.NewLine, errors.Select( err => $"Line {err.LineNumber}: {err.ErrorText}" ) )}";
        }
    }
}
