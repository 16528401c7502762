/*
 * Builds tracers that share a lazily resolved serializer and trace service, using a do-nothing
 * trace service when the locator supplies none.
 */
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Diagnostics;
using Cognex.ServiceLocator;


namespace Cognex.Designer.Core.Tracing {
  public static class TraceFactory {


    private static ISerializer serializer;
    private static ITraceService traceService;


    /// <summary>
    /// Stays null if the locator has no serializer, so the lookup repeats on the next access.
    /// </summary>
    private static ISerializer Serializer => serializer ?? (serializer = Locator.Current.GetInstanceOrDefault<ISerializer>());
    /// <summary>
    /// The fallback means Create never passes a null service.
    /// </summary>
    private static ITraceService TraceService => traceService ?? (traceService = Locator.Current.GetInstanceOrDefault<ITraceService>() ?? new EmptyTraceService());


    /// <summary>
    /// Reports itself as started and ignores start and stop calls.
    /// </summary>
    private class EmptyTraceService : ITraceService {
      public bool Started => true;
      public void StartServer() { }
      public void StopServer() { }
    }

    public static ITracer Create(string channelName) {
      return new Tracer(TraceService, Serializer, channelName);
    }


  }


}
