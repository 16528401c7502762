using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor;
using Cognex.Designer.VisionPro.Common;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.ApplicationInsights.Extensibility.Implementation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.Designer.VisionPro.IDE.Internal.Telemetry
{
    /// <summary>
    /// Registered as a single shared export, so the exit and unhandled-exception handlers
    /// subscribed in the constructor are attached once per composition container.
    /// </summary>
    [Shared]
    [Export(typeof(ITelemetryService))]
    public class TelemetryService : ITelemetryService
    {
        private readonly TelemetryClient telemetryClient;
        private readonly TelemetryConfiguration configuration;
        private bool isInitialized;
        private TelemetrySettings settings;

        [ImportingConstructor]
        public TelemetryService(SystemInformationBase sysInfo)
        {
            configuration = new TelemetryConfiguration();
            configuration.ConnectionString = "InstrumentationKey=00000000-0000-0000-0000-000000000000;IngestionEndpoint=https://eastus-1.in.applicationinsights.azure.com/;LiveEndpoint=https://eastus.livediagnostics.monitor.azure.com/";

            // attempt to identify when the Designer is being run through Visual Studio, and disable telemetry in that case.
            if (Debugger.IsAttached)
            {
                configuration.DisableTelemetry = true;
            }

            telemetryClient = new TelemetryClient(configuration);
            SessionContext session = telemetryClient.Context.Session;
            session.Id = Guid.NewGuid().ToString();
            telemetryClient.Context.Device.OperatingSystem = System.Environment.OSVersion.ToString();
            telemetryClient.Context.Component.Version = sysInfo.DisplayVersion;

            // There's issues setting device IDs with telemetry, so use this info for that instead
            if (Properties.Settings.Default.InstallationId == Guid.Empty)
            {
                // this ID will be uploaded to Azure eventually, so no PII should be upoaded this way
                Properties.Settings.Default.InstallationId = Guid.NewGuid();
                Properties.Settings.Default.Save();
            }
            // The installation id is persisted on first run and reused, so every session from one
            // installation carries the same user id while the session id is new each time.
            telemetryClient.Context.User.Id = Properties.Settings.Default.InstallationId.ToString();

            Application.ApplicationExit += OnApplicationExit;

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        /// <summary>
        /// Reads the live DisableTelemetry flag, so it reflects the user's opt-out only after
        /// Initialize has applied the settings.
        /// </summary>
        public bool Enabled => configuration?.DisableTelemetry == false;

        /// <summary>
        /// Called multiple times. Triggers the services to wake up, but shouldn't take any action beyond that
        /// </summary>
        public void Initialize()
        {
            // Initialize may be called repeatedly; the flag keeps the settings event from being
            // subscribed twice and the crash scan from running twice.
            if (!isInitialized)
            {
                isInitialized = true;
                settings = EnvironmentSettings.GetSetting<TelemetrySettings>(TelemetrySettings.Key);
                settings.TelemetrySettingsChanged += OnTelemetrySettingsChanged;
                UpdateTelemetrySettings();
                SendEventLogReports();
            }
        }

        public void Track(string eventName, IDictionary<string, object> properties = null, IDictionary<string, double> metrics = null)
        {
            Dictionary<string, string> telemetryProperties = new Dictionary<string, string>();
            if (properties != null)
            {
                foreach (KeyValuePair<string, object> pair in properties)
                {
                    // Strings pass through unchanged; every other value, null included, is stored
                    // as its JSON text. A duplicate key makes Add throw.
                    string serializedObject = pair.Value as string ?? JsonConvert.SerializeObject(pair.Value);
                    telemetryProperties.Add(pair.Key, serializedObject);
                }
            }

            telemetryClient.TrackEvent(eventName, telemetryProperties, metrics);
        }

        public void Track(string eventName, IDictionary<string, string> properties = null, IDictionary<string, double> metrics = null)
        {
            telemetryClient.TrackEvent(eventName, properties, metrics);
        }

        private void OnTelemetrySettingsChanged(object sender, EventArgs e)
        {
            UpdateTelemetrySettings();
        }

        private void OnApplicationExit(object sender, EventArgs e)
        {
            // On exit, any cached events get sent off
            telemetryClient.Flush();
        }

        /// <summary>
        /// This event may be raised when LOTS of unhandled exceptions get raised all at once. Thus, we try to cache off and sending off telemetry as fast as possible
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Exception ex)
            {
                telemetryClient.TrackException(ex);
                telemetryClient.Flush();
            }
            else
            {
                ex = new Exception("Critical error in the Vision Designer's Telemetry Service: unhandled exception does not exist!");
                telemetryClient.TrackException(ex);
                telemetryClient.Flush();
            }
            // give sufficient time for the data to be sent before making the call to stop
            System.Threading.Thread.Sleep(5000);
        }

        private void SendEventLogReports()
        {
            // The event-log scan runs on a pool thread so Initialize does not wait for it, and any
            // exception it throws is not observed.
            System.Threading.Tasks.Task.Run(SendEventLogReportsAsync); // fire and forget old event logs
        }

        /// <summary>
        /// This looks at all of the application crashes that went on for our application, and sends off telemetry if any of them are new
        /// </summary>
        private void SendEventLogReportsAsync()
        {
            // On first run the saved timestamp holds its default, so the span is very large and
            // every matching crash still in the log is reported once.
            TimeSpan diff = DateTime.Now - Properties.Settings.Default.LastCheckedForNewEventLogsTimestamp;

            // Save off the last time we checked for a new event log, so old ones don't keep getting reported
            Properties.Settings.Default.LastCheckedForNewEventLogsTimestamp = DateTime.Now;
            Properties.Settings.Default.Save();

            long timeSpanMilliseconds = (long)diff.TotalMilliseconds;
            // Level 2 is Error. timediff counts milliseconds back from now, so a span of 90000
            // selects errors from the last 90 seconds.
            string query = $"*[System/Provider/@Name = '{AppInformation.PreferenceCategory}' and System/Level=2 and TimeCreated[timediff(@SystemTime) <= {timeSpanMilliseconds}]]";
            var log = new EventLogQuery("Application", PathType.LogName, query);
            // Reads newest first.
            log.ReverseDirection = true;
            foreach (EventRecord eventRecord in ReadEventLog(log))
            {
                // Only entries whose first property begins with the crash signature are treated as
                // crashes; other errors from the same provider are ignored.
                string message = eventRecord.Properties.FirstOrDefault()?.Value.ToString();
                if (!string.IsNullOrEmpty(message) && message.StartsWith(EventLogExceptionWrapper.CrashSignatureMessage, StringComparison.Ordinal))
                {
                    var log4NET = new EventLogExceptionWrapper(message, eventRecord.TimeCreated);
                    Exception ex = new Exception(log4NET.ToString(), log4NET);
                    telemetryClient.TrackException(ex);
                }
            }
        }

        /// <summary>
        /// Lazy: the reader stays open until enumeration finishes or the caller disposes the
        /// enumerator, and ReadEvent returns null at the end of the results.
        /// </summary>
        internal static IEnumerable<EventRecord> ReadEventLog(EventLogQuery query)
        {
            using (var reader = new EventLogReader(query))
            {
                while (true)
                {
                    var record = reader.ReadEvent();
                    if (record == null)
                    {
                        break;
                    }

                    yield return record;
                }
            }
        }

        private void UpdateTelemetrySettings()
        {
            // Runs again whenever the user changes the setting, so the debugger check must come
            // after it or attaching a debugger would not keep telemetry off.
            configuration.DisableTelemetry = !settings.IsTelemetryEnabled;
            Properties.Settings.Default.EnableTelemetry = settings.IsTelemetryEnabled;
            Properties.Settings.Default.Save();
            if (Debugger.IsAttached)
            {
                configuration.DisableTelemetry = true;
            }
        }
    }
}
