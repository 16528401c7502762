/*
 * Sends usage events and exceptions to Application Insights through one shared TelemetryClient,
 * exported for composition as the ITelemetryService. The constructor builds the client, gives it a
 * new session id and the persisted installation id, and hooks application exit and unhandled
 * exceptions so buffered data is flushed. Initialize must then be called to bind the user's
 * telemetry setting, which switches DisableTelemetry on or off. It also starts a background scan
 * of the WinINet operational event log for errors logged since the last scan. While a debugger is
 * attached, sending stays disabled whatever the setting says.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.IDE.Properties;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;
using Newtonsoft.Json;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
    [Export(typeof(ITelemetryService))]
    [Shared]
    public class TelemetryService : ITelemetryService
    {
        private readonly TelemetryClient _telemetryClient;
        private readonly TelemetryConfiguration _telemetryConfiguration;
        private bool _initialized;
        private TelemetrySettings _telemetrySettings;

        [ImportingConstructor]
        public TelemetryService(SystemInformationBase sysInfo)
        {
            _telemetryConfiguration = new TelemetryConfiguration
            {
                ConnectionString =
                    "InstrumentationKey=00000000-0000-0000-0000-000000000000;IngestionEndpoint=https://centralus-2.in.applicationinsights.azure.com/"
            };

            // This is a DEBUG feature to prevent test events from reaching the server.
            if (Debugger.IsAttached)
            {
                _telemetryConfiguration.DisableTelemetry = true;
            }

            // If this is a fresh installation, Settings will never have been
            // initialized, and the InstallationId will be an empty Guid.  Assign a new
            // unique InstallationId to identify this installation.
            if (Settings.Default.InstallationId == Guid.Empty)
            {
                Settings.Default.InstallationId = Guid.NewGuid();
                Settings.Default.Save();
            }

            _telemetryClient = new TelemetryClient(_telemetryConfiguration);
            // The session id is new for each constructed service, while User.Id stays the same
            // across runs because it comes from the saved installation id.
            _telemetryClient.Context.Session.Id = Guid.NewGuid().ToString();
            _telemetryClient.Context.Device.OperatingSystem = Environment.OSVersion.ToString();
            _telemetryClient.Context.User.Id = Settings.Default.InstallationId.ToString();
            _telemetryClient.Context.Component.Version = sysInfo.DisplayVersion;

            // Flushing on exit sends events the client still holds in its buffer; without it, the
            // last events of a run can be lost.
            Application.ApplicationExit += OnApplicationClosed;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        /// <summary>
        /// False when the configuration is missing or sending is disabled, either by the user
        /// setting or by an attached debugger.
        /// </summary>
        public bool Enabled => _telemetryConfiguration != null && !_telemetryConfiguration.DisableTelemetry;

        public void Initialize()
        {
            // Guards against repeat calls, which would subscribe to TelemetrySettingsChanged a
            // second time and start a second log scan.
            if (_initialized)
            {
                return;
            }

            _initialized = true;

            _telemetrySettings = Cognex.Designer.Editor.EnvironmentSettings.GetSetting<TelemetrySettings>(TelemetrySettings.Key);

            _telemetrySettings.TelemetrySettingsChanged += TelemetrySettingsChanged;
            UpdateTelemetrySettings();
            StartEventLogWatcher();
        }

        private void TelemetrySettingsChanged(object sender, EventArgs e)
        {
            UpdateTelemetrySettings();
        }

        private void OnApplicationClosed(object sender, EventArgs e)
        {
            _telemetryClient.Flush();
        }

        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is not always an Exception, so a generic one is substituted to still
            // record the crash.
            var exception = e.ExceptionObject as Exception;
            if (exception == null)
            {
                exception = new Exception("Unhandled C++ exception");
            }

            // Tracks and flushes at once, then waits five seconds before the handler returns,
            // because the process can end right after this handler.
            _telemetryClient.TrackException(exception);
            _telemetryClient.Flush();
            Thread.Sleep(5000);
        }


        public void Track(string eventName, IDictionary<string, object> properties = null,
            IDictionary<string, double> metrics = null)
        {
            var telemetryProperties = new Dictionary<string, string>();
            if (properties != null)
            {
                foreach (var property in properties)
                {
                    // Strings pass through unchanged; any other value, including null, becomes its
                    // JSON text, so 42 is sent as "42" and a list of 1 and 2 as "[1,2]".
                    var propertyValue = property.Value as string ?? JsonConvert.SerializeObject(property.Value);
                    telemetryProperties.Add(property.Key, propertyValue);
                }
            }

            _telemetryClient.TrackEvent(eventName, telemetryProperties, metrics);
        }

        /// <summary>
        /// Passes the string properties and metrics to TrackEvent as given, with no conversion.
        /// </summary>
        public void Track(string eventName, IDictionary<string, string> properties = null,
            IDictionary<string, double> metrics = null)
        {
            _telemetryClient.TrackEvent(eventName, properties, metrics);
        }

        private void StartEventLogWatcher()
        {
            // Must run on a thread other than UI thread
            Task.Run(new Action(WatchForEventLogSendExceptionErrors));
        }

        private void WatchForEventLogSendExceptionErrors()
        {
            // The new timestamp is saved before the scan, so the next run's window starts from
            // this moment.
            var timeElapsedSinceLastCheck = DateTime.Now - Settings.Default.LastCheckedForNewEventLogsTimestamp;
            Settings.Default.LastCheckedForNewEventLogsTimestamp = DateTime.Now;
            Settings.Default.Save();

            var elapsedMilliseconds = (long)timeElapsedSinceLastCheck.TotalMilliseconds;
            // The format fills in the window and the data filter: for a last check 90 minutes ago,
            // elapsed is 5400000 and the query becomes "*[System[TimeCreated[timediff(@SystemTime)
            // <= 5400000]] and EventData/Data=2]".
            var queryText = string.Format(
                "*[System[TimeCreated[timediff(@SystemTime) <= {2}]] and {0}={1}]",
                "EventData/Data", 2, elapsedMilliseconds);

            foreach (var eventRecord in EventLogReader(new EventLogQuery(
                         "Microsoft-Windows-WinINet/Operational",
                         PathType.LogName,
                         queryText)
                     {
                         // Default direction is Forwards, meaning that the first event will be the oldest instance
                         // of a SendEchange exception since the last time we checked the event log
                         ReverseDirection = true
                     }))
            {
                // The first event data value is read as the error code; a record with no
                // properties yields null and is skipped.
                string exceptionCode =
                    eventRecord.Properties.FirstOrDefault()?.Value.ToString();
                while (!string.IsNullOrEmpty(exceptionCode))
                {
                    // Both loops run at most once and act as checks: only codes starting with "0x"
                    // are reported, each wrapped as the inner exception of an Exception that
                    // carries the wrapper's text.
                    while (exceptionCode.StartsWith("0x", StringComparison.Ordinal))
                    {
                        var networkException = new EventLogExceptionWrapper(exceptionCode, eventRecord.TimeCreated);
                        _telemetryClient.TrackException(new Exception(networkException.ToString(), networkException));
                        break;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Yields records lazily; the reader is disposed when enumeration ends or when the caller's
        /// foreach stops early.
        /// </summary>
        internal static IEnumerable<EventRecord> EventLogReader(EventLogQuery query)
        {
            using (var reader = new EventLogReader(query))
            {
                EventRecord eventRecord;
                while ((eventRecord = reader.ReadEvent()) != null)
                {
                    yield return eventRecord;
                }
            }
        }

        private void UpdateTelemetrySettings()
        {
            // The user's choice is applied to the live configuration and also saved, so
            // Settings.Default.EnableTelemetry mirrors the current setting.
            _telemetryConfiguration.DisableTelemetry = !_telemetrySettings.IsTelemetryEnabled;

            Settings.Default.EnableTelemetry = _telemetrySettings.IsTelemetryEnabled;
            Settings.Default.Save();

            // Applied after the user setting, which would otherwise turn sending back on while a
            // debugger is attached.
            if (Debugger.IsAttached) _telemetryConfiguration.DisableTelemetry = true; // Debug override
        }
    }
}
