/*
 * Gives static access to one telemetry service and holds back tracking calls made before setup.
 * Until Initialize runs, QueueTrack stores each event in a queue. Initialize resolves the service,
 * initializes it once and replays the queue in arrival order. After that, QueueTrack sends events
 * straight to the service. GetInstance may resolve and cache the service earlier, without
 * initializing it or draining the queue.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Telemetry manager.
    /// </summary>
    public abstract class TelemetryServiceManager
    {
        /// <summary>
        /// Logger.
        /// </summary>
        public static readonly ILogger Logger = LogManager.GetLogger(typeof(TelemetryServiceManager));

        private static readonly ConcurrentQueue<TrackItem> _queuedTracking = new ConcurrentQueue<TrackItem>();
        private static readonly object _syncRoot = new object();
        private static ITelemetryService _service;
        /// <summary>
        /// Volatile so GetInstance can read the flag without taking the lock.
        /// </summary>
        private static volatile bool _isInitialized;

        private static bool IsInitialized
        {
            get { return _isInitialized; }
        }

        private static bool IsLocatorAvailable
        {
            get { return Locator.Current != null; }
        }

        /// <summary>
        /// Gets instance of <see cref="ITelemetryService"/>.
        /// </summary>
        /// <returns>Instance of <see cref="ITelemetryService"/>.</returns>
        public static ITelemetryService GetInstance()
        {
            // This resolves only before initialization and only when a locator exists; the cached
            // result is reused later by Initialize.
            if (!IsInitialized && IsLocatorAvailable && (_service == null))
            {
                _service = Locator.Current.GetInstance<ITelemetryService>();
            }

            // When nothing was resolved, a new no-op service is returned on each call and not
            // cached, so a later resolution can still fill _service.
            return _service ?? new NoOpTelemetryService();
        }

        /// <summary>
        /// Initializes an instance of <see cref="ITelemetryService"/>.
        /// </summary>
        public static void Initialize()
        {
            lock (_syncRoot)
            {
                // A repeated call only logs a warning; the service is not initialized again and
                // the queue is not replayed again.
                if (IsInitialized)
                {
                    Logger.Warn("Vision Suite has already initialized");
                    return;
                }

                _isInitialized = true;

                if (_service == null)
                {
                    // This keeps a service already cached by GetInstance and otherwise falls back
                    // to a no-op service, so _service is non-null from here on.
                    _service = Locator.Current.GetInstanceOrDefault<ITelemetryService>() ?? new NoOpTelemetryService();
                }

                _service.Initialize();

                // The lock is held, so nothing can enqueue during the replay and each TryDequeue
                // finds an item.
                while (_queuedTracking.Count > 0)
                {
                    _queuedTracking.TryDequeue(out var result);
                    _service.Track(result.EventName, result.Properties, result.Metrics);
                }
            }
        }

        /// <summary>
        /// If telemetry service is not initialized, queues the tracking until initialization.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        /// <param name="properties">Properties.</param>
        /// <param name="metrics">Metrics.</param>
        public static void QueueTrack(
            string eventName,
            Dictionary<string, object> properties = null,
            Dictionary<string, double> metrics = null)
        {
            // This shares the lock with Initialize, so each event is either queued before the
            // replay or tracked after it, never left in the queue.
            lock (_syncRoot)
            {
                if (!IsInitialized)
                {
                    var item = new TrackItem(eventName, properties, metrics);
                    _queuedTracking.Enqueue(item);
                }
                else
                {
                    _service.Track(eventName, properties, metrics);
                }
            }
        }

        /// <summary>
        /// Stores the caller's dictionary references, not copies, so changes made to them before
        /// the replay appear in the tracked event.
        /// </summary>
        private class TrackItem
        {
            private readonly string _eventName;
            private readonly IDictionary<string, double> _metrics;
            private readonly IDictionary<string, object> _properties;

            public TrackItem(string eventName, IDictionary<string, object> properties, IDictionary<string, double> metrics)
            {
                _eventName = eventName;
                _properties = properties;
                _metrics = metrics;
            }

            public string EventName => _eventName;

            public IDictionary<string, double> Metrics => _metrics;

            public IDictionary<string, object> Properties => _properties;
        }
    }
}
