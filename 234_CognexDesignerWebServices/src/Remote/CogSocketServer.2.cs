/*
 * Hosts the remote-resource socket server: Start gathers the IRemoteResource instances from the
 * service locator under one RootResource, then binds a CogSocket server to the first free port
 * from Port upward, skipping ports that report address-in-use and rethrowing other failures. Post
 * forwards requests through the running server with a ten-second default timeout. Stop and Dispose
 * tear the server down so Start can bind again.
 */
using System;
using System.Composition;
using System.Threading.Tasks;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.WebServices.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting;
using Cognex.Remoting.CogSocket;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebServices.Remote
{
  /// <summary>
  /// Default implementation of <see cref="ICogSocketServer" />.
  /// </summary>
  [Shared]
  [Export(typeof(ICogSocketServer))]
  internal class CogSocketServer : ICogSocketServer, IDisposable
  {
    #region Fields

    private static readonly TimeSpan DefaultResponseTimeout = TimeSpan.FromSeconds(10);
    private static readonly ILogger Logger = LogManager.GetLogger(nameof(CogSocketServer));

    private readonly IRemoteSerializer _RemoteSerializer;
    private Cognex.Remoting.CogSocket.CogSocketServer _CogSocketServer;
    private bool _IsListening;
    private int _Port;

    #endregion Fields

    #region Construction and Destruction

    /// <summary>
    /// Initializes a new instance of the <see cref="CogSocketServer"/> class.
    /// </summary>
    [ImportingConstructor]
    public CogSocketServer(IRemoteSerializer remoteSerializer)
    {
      _RemoteSerializer = remoteSerializer;

      // First port Start tries; Start raises it past each in-use port and never resets it, so a
      // later Start resumes from the last bound port.
      Port = 8085;
    }

    #endregion Construction and Destruction

    #region Events
    #endregion Events

    #region Delegates and Enumerations
    #endregion Delegates and Enumerations

    #region Properties

    /// <inheritdoc />
    public bool IsListening
    {
      get { return _IsListening; }
      private set { _IsListening = value; }
    }

    /// <inheritdoc />
    public int Port
    {
      get { return _Port; }
      private set { _Port = value; }
    }

    #endregion Properties

    #region Member functions

    /// <inheritdoc />
    public void Start()
    {
      // A second Start while listening does nothing, keeping the existing server and port.
      if (IsListening)
        return;

      // Resources are collected once per Start, and the same tree is handed to every server
      // instance tried.
      var rootResource = CreateRootResource(new RootResource());

      // Tries from the current Port up to 8119; if all are in use the loop ends and Start returns
      // without throwing, with IsListening still false.
      for (; Port < 8120; Port++)
      {
        try
        {
          _CogSocketServer = new Cognex.Remoting.CogSocket.CogSocketServer(Port, rootResource, _RemoteSerializer);
          _CogSocketServer.Start();
          Logger.Debug(string.Format(Properties.Localization.CogSocketServer_WakeUp, Port));
          IsListening = true;
          return;
        }
        catch (Exception ex)
        {
          if (IsPortInUseException(ex))
          {
            // The failed instance is disposed and cleared before moving to the next port.
            _CogSocketServer?.Dispose();
            _CogSocketServer = null;
            continue;
          }

          throw;
        }
      }
    }

    /// <summary>
    /// Walks the InnerException chain, so an address-in-use SocketException wrapped by the remoting
    /// layer still counts; the first SocketException found decides.
    /// </summary>
    private bool IsPortInUseException(Exception ex)
    {
      var socketException = ex as System.Net.Sockets.SocketException;
      if (socketException != null)
        return socketException.ErrorCode == 10048; // WSAEADDRINUSE

      if (ex.InnerException != null)
        return IsPortInUseException(ex.InnerException);

      return false;
    }

    /// <inheritdoc />
    public void Stop()
    {
      _CogSocketServer?.Dispose();
      _CogSocketServer = null;
      IsListening = false;
    }

    /// <inheritdoc />
    public Task<object[]> Post(string path, object[] args, string clientId = null, TimeSpan? timeout = null)
    {
      var t = timeout ?? DefaultResponseTimeout;
      // Before Start succeeds or after Stop, the null-conditional returns null instead of a task.
      return _CogSocketServer?.Post(path, args, clientId, new RequestOptions { ResponseTimeout = t });
    }

    private RootResource CreateRootResource(RootResource rootResource)
    {
      var locator = Locator.Current;
      foreach (var i in locator.GetInstances<IRemoteResource>())
      {
        // Each located resource, including any RootResource, is parented to the new root, but
        // RootResource instances are not added as children, so no root is nested inside it.
        i.Parent = rootResource;
        if (i is RootResource) continue;
        rootResource.AddResource(i);
      }

      return rootResource;
    }

    #endregion Member functions

    #region IDisposable Members

    /// <inheritdoc />
    public void Dispose()
    {
      Stop();
    }

    #endregion IDisposable Members

    #region Not Public Member Functions
    #endregion Not Public Member Functions
  }
}
