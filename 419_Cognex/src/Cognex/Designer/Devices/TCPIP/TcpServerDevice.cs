using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using NLog;

namespace Cognex.Designer.Devices.TCPIP
{
    /// <summary>
    /// The server of a basic TCP connection: listens on a port, takes in every client that connects, raises DataReceived
    /// (and runs the DataReceived script) for the text a client sends, and sends text to every connected client.
    /// </summary>
    [TypeName("TcpServerDevice")]
    [DisplayName("Basic Server")]
    [Category("TCP")]
    [Parameter(0, "LocalAddress", "Local Address", typeof(string), "0.0.0.0")]
    [Parameter(1, "Port", "Port", typeof(int), 7891)]
    public class TcpServerDevice : ScriptableDevice
    {
        private readonly Logger _logger = SystemLog.GetCurrentClassLogger();
        private readonly List<TcpServerConnectionInfo> _connections = new List<TcpServerConnectionInfo>();
        private TcpListener _listener;

        public event EventHandler DataReceived;

        [Saved]
        public string LocalAddress { get; set; } = "0.0.0.0";

        [Saved]
        public int Port { get; set; } = 7891;

        [Published]
        public bool Send(string message)
        {
            TcpServerConnectionInfo[] connections;
            lock (_connections)
                connections = _connections.ToArray();
            bool sent = false;
            foreach (TcpServerConnectionInfo connection in connections)
            {
                try
                {
                    connection.WriteString(message);
                    sent = true;
                }
                catch (SocketException ex)
                {
                    _logger.WarnException("TcpServerDevice.Send - " + connection, ex);
                    Drop(connection);
                }
            }
            return sent;
        }

        public override string ToString() => string.Format(TcpDeviceResources.Conn_ServerBinding, LocalAddress, Port);

        protected override string GetUID() => ToString();

        protected override bool InternalCheck() => _listener != null;

        protected override bool InternalIsConnected() => _listener != null;

        protected override void InternalConnect()
        {
            _listener = new TcpListener(IPAddress.Parse(LocalAddress), Port);
            _listener.Start();
            _listener.BeginAcceptSocket(Accept, _listener);
            base.InternalConnect();
        }

        protected override void InternalDisconnect()
        {
            TcpListener listener = _listener;
            _listener = null;
            listener?.Stop();
            TcpServerConnectionInfo[] connections;
            lock (_connections)
                connections = _connections.ToArray();
            foreach (TcpServerConnectionInfo connection in connections)
                Drop(connection);
            base.InternalDisconnect();
        }

        protected override IEvent[] GetEventTypes() => new IEvent[] { new GeneralEvent("DataReceived") };

        private void Accept(IAsyncResult result)
        {
            var listener = (TcpListener)result.AsyncState;
            Socket socket;
            try
            {
                socket = listener.EndAcceptSocket(result);
            }
            catch (ObjectDisposedException)
            {
                return; // the listener was stopped
            }
            catch (SocketException)
            {
                return;
            }
            var connection = new TcpServerConnectionInfo(LocalAddress, Port)
            {
                ClientSocket = socket,
                ClientAddress = socket.RemoteEndPoint.ToString()
            };
            lock (_connections)
                _connections.Add(connection);
            Receive(connection);
            if (listener == _listener)
                listener.BeginAcceptSocket(Accept, listener);
        }

        private void Receive(TcpServerConnectionInfo connection)
        {
            try
            {
                connection.ClientSocket.BeginReceive(connection.Buffer, 0, connection.Buffer.Length, SocketFlags.None, Received, connection);
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
                Drop(connection);
            }
        }

        private void Received(IAsyncResult result)
        {
            var connection = (TcpServerConnectionInfo)result.AsyncState;
            int count;
            try
            {
                count = connection.ClientSocket.EndReceive(result);
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException)
            {
                count = 0;
            }
            if (count == 0)
            {
                Drop(connection);
                return;
            }
            string text = Encoding.UTF8.GetString(connection.Buffer, 0, count);
            _logger.Trace("TcpServerDevice ({0}) Data Received: [{1}]", connection, text);
            DataReceived?.Invoke(this, EventArgs.Empty);
            RunScript("DataReceived", text);
            TriggerEvent(new GeneralEvent("DataReceived"));
            Receive(connection);
        }

        private void Drop(TcpServerConnectionInfo connection)
        {
            lock (_connections)
                _connections.Remove(connection);
            connection.ClientSocket.Close();
        }
    }
}
