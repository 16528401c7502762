using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.Logging.Internal
{
    /// <summary>
    /// Class RemoteLogConsumer.
    /// </summary>
    [Layer( ApplicationLayer.Implementation )]
    public partial class RemoteLogConsumer : ApplicationComponent, IApplicationService
    {
        private readonly IRemoteConnectionService remoteConnectionService;
        private readonly IDeploymentService deploymentService;
        private readonly IApplicationNameProvider appNameProvider;
        private readonly ILogger log;

        private CancellationTokenSource cancelSource;
        private IRemoteConnection remoteConnection;
        private object mutex;

        private Task consumeTask;
        private bool stopping;
        private bool started;
        private bool paused;
        private bool enabled;
        private bool polling;

        /// <summary>
        /// These are static, so they are shared by all instances and read at the next start and on
        /// each level post.
        /// </summary>
        private static LogLevel logSettings = LogLevel.Info;
        private static bool setLogLevelOnStartup = true;

        public RemoteLogConsumer(
            IRemoteConnectionService connectionService,
            IDeploymentService deploymentService,
            IApplicationNameProvider appNameProvider)
        {
            this.mutex = new object();

            this.remoteConnectionService = connectionService;
            this.deploymentService = deploymentService;
            this.appNameProvider = appNameProvider;
            this.log = LogManager.GetLogger(typeof(RemoteLogConsumer));
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="RemoteLogConsumer"/> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled
        {
            get => this.enabled;
            set => this.enabled = value;
        }

        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <value>The name of the service.</value>
        public string ServiceName => "";

        /// <summary>
        /// Gets a value indicating whether this instance is polling.
        /// Polling here means that this service is connected to the core and listening
        /// for new entries to display in the log panel.
        /// </summary>
        /// <value><c>true</c> if this instance is polling; otherwise, <c>false</c>.</value>
        public bool IsPolling
        {
            get => this.polling;
            private set => this.polling = value;
        }

        /// <summary>
        /// Gets or sets the log level to force the core to display at and above.
        /// </summary>
        /// <value>The log settings.</value>
        public static LogLevel LogSettings
        {
            get => RemoteLogConsumer.logSettings;
            set => RemoteLogConsumer.logSettings = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to send the <see cref="LogSettings"/> log level
        /// to the remote device when the service starts.
        /// </summary>
        /// <value><c>true</c> if [set log level on startup]; otherwise, <c>false</c>.</value>
        public static bool SetLogLevelOnStartup
        {
            get => RemoteLogConsumer.setLogLevelOnStartup;
            set => RemoteLogConsumer.setLogLevelOnStartup = value;
        }

        /// <summary>
        /// Starts this instance and opens the connection to a remote device.
        /// </summary>
        public async void StartService()
        {
            this.DetachHandlers();
            this.remoteConnection = this.remoteConnectionService.GetDefaultConnection();

            if( null == this.remoteConnection )
            {
                this.log.Error( "No Remote connections" );
                return;
            }

            // The handlers are attached before the level check, so the pause state is tracked even
            // if polling starts later.
            this.remoteConnection.StateChanged += this.OnConnected_LogConsumerService;
            this.deploymentService.Deploying += this.Deploying;
            this.deploymentService.Deployed += this.OnDeploymentComplete_LogConsumerService;

            // With remote logging off, the handlers stay registered but polling never starts.
            // started stays false, so StopService only detaches the handlers.
            if( RemoteLogConsumer.IsLogLevelActive() )
            {
                if( RemoteLogConsumer.SetLogLevelOnStartup )
                {
                    await this.ListenLog();
                }

                await this.WaitForPolling();
                this.started = true;
            }
        }

        /// <summary>
        /// Stops this instance and stops polling the remote device.
        /// </summary>
        public async void StopService()
        {
            this.DetachHandlers();
            if( this.started )
            {
                await this.StopPolling();
            }
        }

        /// <summary>
        /// Detaches the connection and deployment handlers.
        /// </summary>
        private void DetachHandlers()
        {
            if( null != this.remoteConnection )
            {
                this.remoteConnection.StateChanged -= this.OnConnected_LogConsumerService;
            }

            this.deploymentService.Deploying -= this.Deploying;
            this.deploymentService.Deployed -= this.OnDeploymentComplete_LogConsumerService;
        }

        /// <summary>
        /// Listens the log.
        /// </summary>
        /// <returns>Task.</returns>
        private Task ListenLog()
        {
            return Task.Factory.StartNew( this.DoLogPost ).Unwrap();
        }

        /// <summary>
        /// Does the log post.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task<bool> DoLogPost()
        {
            var rlogLevel = RemoteLogConsumer.LogSettings;

            int level;
            // Trace and Debug both map to 0; Error, Fatal and any other value map to 3.
            switch( rlogLevel )
            {
                case LogLevel.Trace:
                case LogLevel.Debug:
                    level = 0;
                    break;
                case LogLevel.Info:
                    level = 1;
                    break;
                case LogLevel.Warn:
                    level = 2;
                    break;
                default:
                    level = 3;
                    break;
            }

            try
            {
                var postTask = this.remoteConnection.Post( "RemoteLogConsumer", level );

                // The post is not cancelled after 2000 ms. The wait simply stops, and a warning is
                // logged.
                var firstTask = await Task.WhenAny( new Task[] { postTask, Task.Delay( 2000 ) } );

                if( firstTask != postTask )
                {
                    this.log.Warn( $"no message from remote" );
                }
                else
                {
                    this.log.Debug( "after delay" );
                }

                postTask = null;
            }
            catch( Exception )
            {
                this.log.Error( "Posting temporarily failed" );
            }

            return true;
        }

        /// <summary>
        /// Starts polling.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task WaitForPolling()
        {
            // The check and set happen under one lock, so concurrent calls cannot both start a
            // consume task.
            lock(this.mutex)
            {
                if( this.IsPolling )
                {
                    return;
                }

                this.IsPolling = true;
            }

            // If a stop is still running, the old consume task is awaited before a new one
            // replaces it.
            if( this.stopping )
            {
                await this.consumeTask;
            }

            if( this.remoteConnection == null )
            {
                return;
            }

            // A fresh token source is made each start, since a cancelled one cannot be reused.
            this.cancelSource = new CancellationTokenSource();
            this.consumeTask = Task.Factory.StartNew<Task>( this.DoRemoteLogTask, this.cancelSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default ).Unwrap();
        }

        /// <summary>
        /// Stops polling.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task StopPolling()
        {
            // The stopping flag makes a second concurrent StopPolling return at once.
            lock( this.mutex )
            {
                if( this.stopping )
                {
                    return;
                }

                this.stopping = true;
                this.IsPolling = false;
            }

            if( this.cancelSource != null )
            {
                this.cancelSource.Cancel();
            }

            if( this.consumeTask != null )
            {
                await this.consumeTask;
            }

            // Cleared only after the consume task is awaited, so WaitForPolling can tell that a
            // stop is still running.
            this.stopping = false;
        }

        /// <summary>
        /// Determines whether the configured log level allows reading the remote log.
        /// </summary>
        /// <returns><c>true</c> if the remote log should be read; otherwise, <c>false</c>.</returns>
        private static bool IsLogLevelActive()
        {
            // A level of Fatal or above turns off remote log reading.
            return RemoteLogConsumer.LogSettings < LogLevel.Fatal;
        }

        /// <summary>
        /// Connected event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnConnected_LogConsumerService( object sender, RemoteConnectionStateEventArgs e )
        {
            // The connection and deployment events share one flag, and the last event wins. For
            // example, a Deployed event clears a pause set by a disconnect.
            this.paused = !e.Connected;
        }

        /// <summary>
        /// when starting deployment event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Deploying( object sender, EventArgs e )
        {
            this.paused = true;
        }

        /// <summary>
        /// when done deploying event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDeploymentComplete_LogConsumerService( object sender, EventArgs e )
        {
            this.paused = false;
        }

        /// <summary>
        /// Class RemoteConsoleMessage.
        /// Implements the <see cref="ILogMessage" />
        /// </summary>
        /// <seealso cref="ILogMessage" />
        public partial class RemoteConsoleMessage : ILogMessage
        {
            private readonly DateTime timestamp;
            private readonly string message;
            private readonly LogLevel level;
            private readonly Exception exception;
            private readonly IDictionary<object, object> properties;

            public RemoteConsoleMessage( DateTime time, string message, LogLevel level, IDictionary<object, object> properties )
            {
                this.timestamp = time;
                this.message = message;
                this.level = level;
                this.properties = properties;
            }

            /// <summary>
            /// Gets the timestamp.
            /// </summary>
            /// <value>The timestamp.</value>
            public DateTime Timestamp => this.timestamp;

            /// <summary>
            /// Gets the message.
            /// </summary>
            /// <value>The message.</value>
            public string Message => this.message;

            /// <summary>
            /// Gets the level.
            /// </summary>
            /// <value>The level.</value>
            public LogLevel Level => this.level;

            /// <summary>
            /// Gets the exception.
            /// </summary>
            /// <value>The exception.</value>
            public Exception Exception => this.exception;

            /// <summary>
            /// Gets the properties.
            /// </summary>
            /// <value>The properties.</value>
            public IDictionary<object, object> Properties => this.properties;
        }

        /// <summary>
        /// Does the remote log task.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task DoRemoteLogTask()
        {
            bool firstRun = true;
            bool supressException = false;
            Exception lastException = null;
            var token = this.cancelSource.Token;
            while( !token.IsCancellationRequested )
            {
                try
                {
                    // The first pass polls at once; later passes wait 5 s first. The delay takes
                    // no token, so a stop is only seen after the delay and any post that follows
                    // it.
                    if( !firstRun )
                    {
                        await Task.Delay( 5000 );
                    }

                    firstRun = false;

                    // While paused the loop still wakes every 5 s but skips the post.
                    if( this.paused )
                    {
                        continue;
                    }

                    // Captured before the post, so entry times are relative to when the request
                    // was sent.
                    DateTime date = DateTime.Now;
                    object rslt;

                    try
                    {
                        rslt = this.remoteConnection.Post( "GetRecentLog" ).Result;
                    }
                    catch
                    {
                        // A failed post is skipped silently and retried on the next pass.
                        continue;
                    }

                    var objArr = rslt as object[];
                    // A null result, a non-array, or any non-string element rejects the whole
                    // batch.
                    if( null == objArr || !objArr.All( t => t is string ) )
                    {
                        this.log.Warn( "Skipping temporarily failed log call" );
                        continue;
                    }

                    if( objArr.Length == 0 )
                    {
                        continue;
                    }

                    var logentries = new List<RemoteLogentry>();
                    if( objArr.Length >= 1 && objArr[0] is string )
                    {
                        // Got the new style log result (offset timestamp and only lines of text returned)
                        var offsetTicks = RemoteLogentry.GetTimestampOffset( objArr[0] as string );
                        // The first string is treated as an offset in milliseconds and scaled by
                        // TicksPerMillisecond (10,000); an offset of 1500 gives 15,000,000 ticks,
                        // so the first line is placed 1.5 s before the poll time.
                        var firstLogLine = date - TimeSpan.FromTicks( (long)Math.Round( offsetTicks * Convert.ToDouble( TimeSpan.TicksPerMillisecond ) ) );
                        // Element 0 is the timestamp offset, not a log line, so it is skipped.
                        foreach( var logline in objArr.Cast<string>().Skip( 1 ) )
                        {
                            // A compound line can expand into several entries; otherwise one entry
                            // is made per line.
                            if( RemoteLogentry.CheckAndProcessCompoundEntry( logline, firstLogLine, out var logentriesInner ) )
                            {
                                logentries.AddRange( logentriesInner );
                            }
                            else
                            {
                                logentries.Add( new RemoteLogentry( logline, firstLogLine ) );
                            }
                        }

                        // Sorting relies on RemoteLogentry's own default comparison, because
                        // compound lines can add entries out of order.
                        logentries = logentries.OrderBy( logentry => logentry ).ToList();

                        foreach( var logentry in logentries )
                        {
                            LogLevel level;
                            switch( logentry.Severity )
                            {
                                case RemoteLoglevels.Info:
                                    level = LogLevel.Info;
                                    break;
                                case RemoteLoglevels.Warning:
                                    level = LogLevel.Warn;
                                    break;
                                case RemoteLoglevels.Verbose:
                                    level = LogLevel.Trace;
                                    break;
                                case RemoteLoglevels.Error:
                                    level = LogLevel.Error;
                                    break;
                                default:
                                    // An unknown severity throws to the outer catch. Entries
                                    // already logged from this batch stay, and the rest of the
                                    // batch is dropped.
                                    throw new ArgumentOutOfRangeException();
                            }

                            this.log.Log( new RemoteConsoleMessage( logentry.TimeStamp, "Remote Log: " + logentry.Source + ": " + logentry.Message, level, new Dictionary<object, object>() ) );
                        }

                        // Clearing these after a good batch lets the next failure be logged even
                        // if it repeats the last one.
                        supressException = false;
                        lastException = null;
                    }
                    else
                    {
                        throw new Exception( "Unexpected return" );
                    }
                }
                catch( Exception e )
                {
                    // A failure with the same type and message as the previous one is logged only
                    // once; a different failure, or any failure after a successful poll, is logged
                    // again.
                    if( !supressException || lastException.GetType() != e.GetType() || lastException.Message != e.Message )
                    {
                        log.WarnException( $"lost connection to remote service, re-attaching: {e.Message}", e );
                    }

                    lastException = e;
                    supressException = true;
                }
            }
        }
    }
}
