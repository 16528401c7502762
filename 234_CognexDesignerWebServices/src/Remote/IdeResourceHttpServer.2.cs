/*
 * Serves project resource data over HTTP on localhost. Start binds the listener to the first
 * usable port from 30643 through 30663 and queues Listen on the thread pool; Listen blocks on
 * GetContext and hands each request to ProcessCall on another pool thread, which finds the
 * component whose name plus resource type matches the URL tail and writes its raw bytes as BMP or
 * JPEG.
 */
using System;
using System.Composition;
using System.Linq;
using System.Net;
using System.Threading;
using Cognex.Designer.Resources;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.WebServices.Remote
{
  /// <summary>
  /// Serves up project components (images mostly) over http
  /// </summary>
  [Shared]
  [Export(typeof(IIdeResourceHttpServer))]
  internal class IdeResourceHttpServer : IIdeResourceHttpServer
  {
    #region Fields

    private static readonly ILogger Logger = LogManager.GetLogger(typeof(IdeResourceHttpServer));

    private readonly HttpListener _HttpListener;
    private readonly ResourceService _ResourceService;
    /// <summary>
    /// Advanced by Start past each failing port and kept, so Address reports the port actually
    /// bound.
    /// </summary>
    private int _Port = 30643;

    #endregion Fields

    #region Construction and Destruction

    /// <summary>
    /// Initializes a new instance of the <see cref="IdeResourceHttpServer"/> class.
    /// </summary>
    [ImportingConstructor]
    public IdeResourceHttpServer(ResourceService resourceService)
    {
      _HttpListener = new HttpListener();
      _ResourceService = resourceService;
    }

    #endregion Construction and Destruction

    #region Events
    #endregion Events

    #region Delegates and Enumerations
    #endregion Delegates and Enumerations

    #region Properties

    /// <inheritdoc />
    public string Address => $"http://localhost:{_Port}/";

    /// <inheritdoc />
    public bool IsListening => _HttpListener.IsListening;

    #endregion Properties

    #region Member functions

    /// <inheritdoc />
    public void Start()
    {
      // Find an open port.
      while (_Port <= 30663)
      {
        try
        {
          // The listener stays running across retries; only adding the prefix for the next port is
          // repeated.
          if (_HttpListener.IsListening == false)
            _HttpListener.Start();

          _HttpListener.Prefixes.Add(Address);
          break;
        }
        catch (HttpListenerException e)
        {
          // On the last port the error is logged with the tried range and rethrown, so Listen is
          // never queued.
          if (_Port == 30663)
          {
            Logger.ErrorException("Failed to find an open port: " + 30643 + "-" + _Port, e);
            throw;
          }
          _Port++;
        }
      }

      ThreadPool.QueueUserWorkItem(Listen);
    }

    /// <inheritdoc />
    public void Stop()
    {
      _HttpListener.Stop();
      // Close releases the listener, so this instance cannot be started again.
      _HttpListener.Close();
    }

    #endregion Member functions

    #region IDisposable Members
    #endregion IDisposable Members

    #region Not Public Member Functions

    private ResourceComponent GetResourceComponent(string url)
    {
      // The prefix is cut by length, not checked. Example: a component named Logo of type
      // CampCanvasBitmap matches the tail logocampcanvasbitmap, since case is ignored.
      var lookupName = url.Substring((API.ResourceArea + "/Ide").Length);
      return _ResourceService.ChildComponents
        .OfType<ResourceComponent>()
        .FirstOrDefault(r => (r.Name + r.ResourceType).Equals(lookupName, StringComparison.OrdinalIgnoreCase));
    }

    private void Process(HttpListenerContext context)
    {
      var resource = GetResourceComponent(context.Request.Url.AbsolutePath);
      context.Response.ContentType = resource.ResourceType == "CampCanvasBitmap" ? "image/bmp" : "image/jpeg";
      context.Response.OutputStream.Write(resource.DataObject.RawData, 0, resource.DataObject.RawData.Length);
    }

    #endregion Not Public Member Functions

    #region Thread Entry Points

    private void Listen(object state)
    {
      try
      {
        // When Stop closes the listener, GetContext throws and the catch ends the loop quietly.
        while (_HttpListener.IsListening)
          ThreadPool.QueueUserWorkItem(ProcessCall, _HttpListener.GetContext());
      }
      catch
      {
        // ignored
      }
    }

    private void ProcessCall(object o)
    {
      var context = o as HttpListenerContext;
      try
      {
        Process(context);
      }
      catch
      {
        // ignored
      }
      finally
      {
        // Closing the stream in finally completes the response even when no component matches and
        // Process throws, so the client gets no body rather than a hung request.
        context?.Response.OutputStream.Close();
      }
    }

    #endregion Thread Entry Points
  }
}
