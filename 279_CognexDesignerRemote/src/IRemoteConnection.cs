using System;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote
{
    /// <summary>
    /// Handles an event that the controller sends to a listener added on a connection.
    /// </summary>
    public delegate void RemoteConnectionEventHandler(object sender, RemoteConnectionEventArgs e);

    /// <summary>
    /// Handles a connection going up or down.
    /// </summary>
    public delegate void RemoteConnectionStateChangeEventHandler(object sender, RemoteConnectionStateEventArgs e);

    /// <summary>
    /// The arguments the controller sent with an event.
    /// </summary>
    public class RemoteConnectionEventArgs : EventArgs
    {
        public RemoteConnectionEventArgs(object args)
        {
            Args = args;
        }

        public object Args { get; }
    }

    /// <summary>
    /// Whether the connection is up after its state changed.
    /// </summary>
    public class RemoteConnectionStateEventArgs : EventArgs
    {
        public bool Connected { get; set; }
    }

    /// <summary>
    /// One socket to the controller: requests by path, and listeners of its events.
    /// </summary>
    public interface IRemoteConnection
    {
        event RemoteConnectionStateChangeEventHandler StateChanged;

        event EventHandler Closed;

        bool IsConnected { get; }

        Task<object> Get(string path);

        Task<object> Post(string path, params object[] args);

        Task<object> Put(string path, object value);

        Task<object> AddListener(string eventName, RemoteConnectionEventHandler listener);

        Task<object> RemoveListener(string eventName, RemoteConnectionEventHandler listener = null);
    }

    /// <summary>
    /// The open connections to the active controller and its server addresses.
    /// </summary>
    public interface IRemoteConnectionService
    {
        string SocketUrl { get; }

        string DefaultIPAddress { get; }

        string FtpRootUrl { get; }

        string HttpsRootUrl { get; }

        string HttpRootUrl { get; }

        string RootSocketUrl { get; }

        IRemoteConnection GetSocket(string address, bool relativePath = false);

        IRemoteConnection GetDefaultConnection();
    }
}
