using Cognex.Designer.Core.Internal;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote
{
  /// <summary>
  /// Maintains a set of open remote connections and other remote services.
  /// </summary>
  [Export(typeof(IRemoteConnectionService))]
  [Export(typeof(IRemoteConnectionServiceController))]
  [Shared]
  public class RemoteConnectionService : IDisposable, IRemoteConnectionService, IRemoteConnectionServiceController
  {
    private readonly IActiveController _controller;
    private readonly string _clientConnectionVersion;
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(RemoteConnectionService));
    private Dictionary<string, RemoteConnection> _connections = new Dictionary<string, RemoteConnection>();
    private object _connectionsLock = new object();
    private IClientConnection _clientConnection;

    /// <summary>
    /// Only stores dependencies. Nothing connects until Connect is called, and the URL properties
    /// read the controller info again on every access.
    /// </summary>
    [ImportingConstructor]
    public RemoteConnectionService(IActiveController controller, IRemoteConnectionInformation connectionInfo)
    {
      this._controller = controller;
      this._clientConnectionVersion = connectionInfo.ClientConnectionVersion;
    }

    /// <summary>
    /// Gets the URL of the socket server for the active controller.
    /// </summary>
    public string SocketUrl => this._controller.Info.ControllerSocketUrl;

    public string DefaultIPAddress => _controller.Info.Address;

    /// <summary>
    /// Gets the root URL for the FTP server for the active controller.
    /// </summary>
    public string FtpRootUrl => _controller.Info.FtpRootUrl;

    /// <summary>
    /// Gets the root URL for the HTTPS REST Api server for the active controller.
    /// </summary>
    public string HttpsRootUrl => _controller.Info.HttpsRootUrl;

    /// <summary>
    /// Gets the root URL for the HTTP REST Api server for the active controller.
    /// </summary>
    public string HttpRootUrl => _controller.Info.HttpRootUrl;

    /// <summary>
    /// Gets the URL for the root socket server for the active controller.
    /// </summary>
    public string RootSocketUrl => _controller.Info.SocketRootUrl;

    /// <summary>
    /// Gets the client connection to the controller.
    /// </summary>
    public IClientConnection ClientConnection
    {
      get => _clientConnection;
      private set { _clientConnection = value; }
    }

    /// <summary>
    /// States if the active controller is connected.
    /// </summary>
    public bool IsConnected => this.ClientConnection?.IsConnected == true;

    public void Connect()
    {
      ControllerInfo controllerInfo = _controller.Info;

      // Create the client connection
      this.ClientConnection = new ClientConnection(controllerInfo.ControllerSocketUrl, this._clientConnectionVersion);

      if (!this.ClientConnection.IsConnected)
      {
        // When the link is not up, ConnectionId selects the error: this value gives the
        // max-clients message, -2147475312 gives the firmware-version message, and any other value
        // aborts startup with the URL.
        if (this.ClientConnection.ConnectionId == -2147475327)
        {
          throw new InvalidOperationException(Properties.Resources.MaxClients);
        }
        else if (this.ClientConnection.ConnectionId != -2147475312)
        {
          throw new Core.Internal.AbortStartupException(Properties.Resources.CannotConnect + " " + controllerInfo.ControllerSocketUrl, true);
        }
        else
        {
          throw new InvalidOperationException(string.Format(Properties.Resources.IncompatibleFirmware, _clientConnectionVersion));
        }
      }

      lock (_connectionsLock)
      {
        // Dictionary.Add throws if this URL is already cached, so Connect cannot be repeated until
        // Disconnect has cleared the cache.
        _connections.Add(controllerInfo.ControllerSocketUrl, this.ClientConnection as RemoteConnection);
      }
    }


    public void Disconnect()
    {
      // Waits at most 3 seconds. If closing takes longer, the call returns and the remaining
      // disconnects go on running on the thread pool.
      Task.Run(DisconnectConnections).Wait(TimeSpan.FromSeconds(3));
    }

    /// <summary>
    /// Get socket at a given URI (by direction or path appending), and create one if not connected.
    /// </summary>
    /// <param name="address"> Socket URI </param>
    /// <param name="relativePath"> Appends socket path if true, if false interprets the address as an absolute URI </param>
    public IRemoteConnection GetSocket(string address, bool relativePath = false)
    {
      if (relativePath)
      {
        UriBuilder builder = new UriBuilder(this.SocketUrl);

        builder.Path = address;

        address = builder.ToString();
      }

      // Only absolute URIs are cached. The key is the exact string, so two spellings of one
      // address open two connections.
      if (Uri.TryCreate(address, UriKind.Absolute, out Uri _))
      {
        lock (_connectionsLock)
        {
          if (_connections.ContainsKey(address))
          {
            return _connections[address];
          }
        }

        // Construction failures are logged and returned as null, as are invalid addresses, so
        // callers must check for null.
        try
        {
          RemoteConnection connection = new RemoteConnection(address, true, _clientConnectionVersion);

          lock (_connectionsLock)
          {
            if (_connections.TryGetValue(address, out RemoteConnection existing))
            {
              connection.Disconnect();
              return existing;
            }

            _connections.Add(address, connection);
          }

          return connection;
        }
        catch (Exception ex)
        {
          _logger.ErrorException("Failed to open a socket at " + address, ex);

          return null;
        }
      }
      else
      {
        _logger.Error("Invalid address while trying to open a socket " + address);

        return null;
      }
    }

    public IRemoteConnection GetDefaultConnection()
    {
      lock (_connectionsLock)
      {
        // The null check is needed because ContainsKey throws on a null key.
        if (this.SocketUrl != null && this._connections.ContainsKey(this.SocketUrl))
        {
          return this._connections[this.SocketUrl];
        }
        else
        {
          _logger.Error("Failed to default remote connection");
          return null;
        }
      }
    }

    #region IDisposable Support

    public void Dispose()
    {
      this.Disconnect();
    }

    private void DisconnectConnections()
    {
      lock (_connectionsLock)
      {
        // Runs inside the lock so no socket can be added during teardown. Clearing the cache lets
        // Connect add the same URL again.
        Parallel.ForEach(this._connections.Values, connection => connection.Disconnect());
        this._connections.Clear();
      }
    }

    #endregion
  }
}
