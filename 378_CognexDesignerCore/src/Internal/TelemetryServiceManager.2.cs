using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Core.Internal
{
  /// <summary>
  /// Manages registered telemetry service.
  /// </summary>
  public abstract class TelemetryServiceManager
  {
    /// <summary>
    /// Logger instance.
    /// </summary>
    public static readonly ILogger Logger = LogManager.GetLogger(typeof(TelemetryServiceManager));

    /// <summary>
    /// Holds Track calls made before Initialize; it is drained once, when Initialize runs.
    /// </summary>
    private static readonly ConcurrentQueue<TrackQueueObj> QueueTrackQueue = new ConcurrentQueue<TrackQueueObj>();

    private static readonly object syncRoot = new object();

    private static ITelemetryService telemetryService = null;

    private static volatile bool isInitialized = false;

    /// <summary>
    /// Gets an instance of the telemetry service.
    /// </summary>
    public static ITelemetryService GetInstance()
    {
      // Before Initialize, this tries the locator on each call until a service is found; after
      // Initialize the cached service is returned as is.
      if (!isInitialized)
      {
        if (Locator.Current != null && telemetryService == null)
        {
          telemetryService = Locator.Current.GetInstance<ITelemetryService>();
        }
      }

      // Falls back to a fresh no-op service per call, so callers never get null but should not
      // keep the fallback expecting it to become live.
      return telemetryService ?? new NoOpTelemetryService();
    }

    /// <summary>
    /// Initializes the telemetry service.
    /// </summary>
    public static void Initialize()
    {
      lock (syncRoot)
      {
        // A second call returns at once, so the queue is only drained by the first call.
        if (isInitialized)
        {
          Logger.Warn($"Attempt to call Initialize() before an ITelemetryService ha been registered on the locator");
          return;
        }

        // Set before the queue is drained, so QueueTrack calls made from here on go straight to the
        // service instead of the queue.
        isInitialized = true;
        if (telemetryService == null)
        {
          // Unlike GetInstance, Locator.Current is not checked for null here, so Initialize needs a
          // locator to be in place. Without a registered service, tracking goes to a no-op.
          telemetryService = Locator.Current.GetInstanceOrDefault<ITelemetryService>() ?? new NoOpTelemetryService();
        }

        telemetryService.Initialize();

        // Move queued operations to the telemetry service.
        while (QueueTrackQueue.Count > 0)
        {
          // TryDequeue may fail if another thread took the item first; the loop then checks Count
          // again.
          if (QueueTrackQueue.TryDequeue(out TrackQueueObj queueObj))
          {
            telemetryService.Track(queueObj.EventName, queueObj.Properties, queueObj.Metrics);
          }
        }
      }
    }

    /// <summary>
    /// Track an event if the telemetry service is not initialized yet the call is stored on a queue.
    /// </summary>
    /// <param name="eventName">the event name. It will be the same used on raised on Application Insights..</param>
    /// <param name="properties">an optional set of properties (data points) attached to the event..</param>
    /// <param name="metrics">an optional set of metrics (numerical data points) attached to the event..</param>
    public static void QueueTrack(string eventName, Dictionary<string, object> properties = null, Dictionary<string, double> metrics = null)
    {
      lock (syncRoot)
      {
        if (!isInitialized)
        {
          // The dictionaries are stored by reference, so changes the caller makes to them before
          // Initialize show in the queued event.
          var obj = new TrackQueueObj(eventName, properties, metrics);
          QueueTrackQueue.Enqueue(obj);
        }
        else
        {
          telemetryService.Track(eventName, properties, metrics);
        }
      }
    }

    private class TrackQueueObj
    {
      private readonly string eventName;
      private readonly IDictionary<string, double> metrics;
      private readonly IDictionary<string, object> properties;

      public TrackQueueObj(string eventName, IDictionary<string, object> properties, IDictionary<string, double> metrics)
      {
        this.eventName = eventName;
        this.properties = properties;
        this.metrics = metrics;
      }

      public string EventName => eventName;

      public IDictionary<string, double> Metrics => metrics;

      public IDictionary<string, object> Properties => properties;
    }
  }
}
