using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace Cognex.AuditMsg
{
    /// <summary>
    /// Provides data for the <see cref="AuditMsgServer.MessageReceived"/> event.
    /// </summary>
    public class AuditMessageEventArgs : EventArgs
    {
        private IPAddress _remoteIPAddress;
        private String _auditMessageXml;

        /// <summary>
        /// Creates a new instance of the <see cref="AuditMessageEventArgs"/> class.
        /// </summary>
        /// <param name="remoteIPAddress">The IP Address of the device that sent the information.</param>
        /// <param name="auditMessageXml">The audit messages in XML format.</param>
        internal AuditMessageEventArgs(IPAddress remoteIPAddress, string auditMessageXml)
        {
            _remoteIPAddress = remoteIPAddress;
            _auditMessageXml = auditMessageXml;
        }

        /// <summary>
        /// The IP Address of the device that sent the information.
        /// </summary>
        public IPAddress RemoteIPAddress
        {
            get { return _remoteIPAddress; }
        }

        /// <summary>
        /// The audit message in XML format.
        /// </summary>
        public string AuditMessageXml
        {
            get { return _auditMessageXml; }
        }
    }

    internal static class Utilities
    {
        public static string LastCriticalExceptionDetails;

        public static void LogCriticalException(string source, Exception ex)
        { 
            try
            {
                if (source == null)
                {
                    source = "";
                }
                LastCriticalExceptionDetails = (source + (": " + ex.ToString()));
                System.Diagnostics.Trace.TraceError(LastCriticalExceptionDetails);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                //log the error to a file also, since the application might be a service and traces won't be seen.
                string logFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cognex\\AuditMsg");
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }

                using (StreamWriter sw = File.CreateText(Path.Combine(logFolder, "AuditMsg Error.Log")))
                {
                    sw.WriteLine(LastCriticalExceptionDetails);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Allows listening for AuditMessage XML objects.  
    /// </summary>
    /// <remarks>
    /// The listener binds to the given IP address, or to the first non-IPv6 address of the receiving machine, 
    /// and listens for incoming messages on the specified port.  After the listener is bound to an address and 
    /// port, everytime a valid AuditMessage XML object is received the <see cref="MessageReceived"/> event is raised.  
    /// </remarks> 
    /// <example>
    /// This sample shows how to use the AuditMsgServer:
    /// <code>
    /// 
    ///public class MyClass
    ///{
    ///    private AuditMsgServer _listener;
    ///    
    ///    public MyClass()
    ///    {
    ///        _listener = new AuditMsgServer(8675);
    ///
    ///        _listener.MessageReceived += new AuditMessageEventHandler(listener_MessageReceived);
    ///
    ///        _listener.Start();
    ///    }
    ///    
    ///    private void listener_MessageReceived(object sender, AuditMessageEventArgs args)
    ///    {
    ///        Trace.WriteLine("AuditMessage Received - " + args.AuditMessageXml);
    ///    }
    ///}
    /// </code>
    /// </example>
    /// <seealso cref="AuditMessageEventHandler"/>
    /// <seealso cref="AuditMessageEventArgs"/>
    public class AuditMsgServer : IDisposable
    {
        private class ConnectionInfo
        {
            public Socket Socket;
            public byte[] Buffer;
            public int Index;
        }

        private const int _maxAuditMessageSize = 20000;

        private Socket _serverSocket;
        private IPEndPoint _endPoint;
        private int _port;
        private List<ConnectionInfo> _connections = new List<ConnectionInfo>();
        private bool _started;
        private bool _syncTime = true;
        private AuditMessageEventHandler _auditMessageEvent;
        private int[] prohibitedPorts = new int[] { 1069, 1070, 1212, 2222, 44818, 50000 };
        /// <summary>
        /// Creates a new instance of the <see cref="AuditMsgServer"/> class bound to the first non-IPv6 address of the machine.
        /// </summary>
        /// <param name="port">Port number to listen on.</param>
        public AuditMsgServer(int port) : this(null, port, false) { }

        /// <summary>
        /// Creates a new instance of the <see cref="AuditMsgServer"/> class.
        /// </summary>
        /// <param name="localAddress">IPAddress of the currently running machine.</param>
        /// <param name="port">Port number to listen on.</param>
        /// <param name="syncMessageTimes">Whether or not to override received Audit Message time data with system time.</param>
        /// <remarks>The port number must be between 1024 and 65,534 to be valid, per the DataMan TCIP specification.</remarks>
        public AuditMsgServer(IPAddress localAddress, int port, bool syncMessageTimes)
        {
            // Ensure an acceptable port is being use.
            if (port < 1024 || port > 65534)
            {
                throw new ArgumentException("Port must be in the range of 1024 to 65534.");
            }

            // Check for prohibited ports.
            if(IsProhibitedPort(port))
            {
                throw new ArgumentException("A prohibited port (1069, 1070, 1212, 2222, 44818, 50000) was specified.");
            }

            // Assign the port number and whether or not we're syncing the time
            _port = port;
            _syncTime = syncMessageTimes;

            // Setup the endpoint to listen on.
            if (localAddress == null)
            {
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily != AddressFamily.InterNetworkV6)
                    {
                        localAddress = ip;
                        break;
                    }
                }
            }
            _endPoint = new IPEndPoint(localAddress, _port);
        }

        /// <summary>
        /// Start the listening for audit messages.
        /// </summary>
        public void Start()
        {
            if (_started)
            {
                return;
            }

            // Setup client socket and wait for a client connection.
            try
            {
                SetupServerSocket();
                _started = true;
                _serverSocket.BeginAccept(new AsyncCallback(AcceptCallback), _serverSocket);
            }
            catch (Exception)
            {
                _started = false;
                if (_serverSocket != null)
                {
                    _serverSocket.Close();
                    _serverSocket = null;
                }
                throw;
            }

        }

        /// <summary>
        /// Stop the listening.
        /// </summary>
        public void Stop()
        {
            _started = false;

            if (_serverSocket != null)
            {
                try
                {
                    _serverSocket.Close();
                    _serverSocket = null;

                    // Close all the client connections.
                    lock (_connections)
                    if (_connections.Count > 0)
                    {
                        foreach (ConnectionInfo ci in _connections)
                        {
                            CloseConnection(ci, false);
                        }
                        _connections.Clear();
                    }
                }
                catch (Exception e)
                {
                    Utilities.LogCriticalException("Stop", e);
                }
            }
        }

        /// <summary>
        /// Gets whether or not the Listener is running.
        /// </summary>
        public bool IsRunning
        {
            get { return _started; }
        }

        public IPAddress Address
        {
            get
            {
                try
                {
                    return _endPoint.Address;
                }
                catch (Exception e)
                {
                    Utilities.LogCriticalException("Address", e);
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the port number the listener is active on.
        /// </summary>
        public int Port
        {
            get { return _port; }
        }

        /// <summary>
        /// An event that is raised whenever an AuditMessage XML object is received.
        /// </summary>
        public event AuditMessageEventHandler MessageReceived
        {
            add { _auditMessageEvent += value; }
            remove { _auditMessageEvent -= value; }
        }

        private bool IsProhibitedPort(int portNumber)
        {
            foreach (int port in prohibitedPorts)
            {
                if (port == portNumber) return true;
            }
            return false;
        }

        /// <summary>
        /// Setup the server socket
        /// </summary>
        private void SetupServerSocket()
        {

            _serverSocket = new Socket(_endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            _serverSocket.Bind(_endPoint);
            _serverSocket.Listen(Int32.MaxValue);

        }

        /// <summary>
        /// Process client connection requests.
        /// </summary>
        private void AcceptCallback(IAsyncResult result)
        {
            if (!_started || _serverSocket == null)
            {
                return;
            }

            ConnectionInfo ci = new ConnectionInfo();
            try
            {
                Socket server = (Socket)result.AsyncState;
                ci.Socket = server.EndAccept(result);
                ci.Buffer = new byte[_maxAuditMessageSize];

                // Add the client to list of connections.
                lock (_connections)
                {
                    _connections.Add(ci);
                }

                //start waiting for data
                ci.Socket.BeginReceive(ci.Buffer, ci.Index, ci.Buffer.Length - ci.Index, SocketFlags.None, new AsyncCallback(ReceiveCallback), ci);

                // Accept the next connection request.
                _serverSocket.BeginAccept(new AsyncCallback(AcceptCallback), _serverSocket);
            }
            catch (Exception e)
            {
                Utilities.LogCriticalException("AcceptCallback", e);
                try
                {
                    if (_started && _serverSocket != null)
                    {
                        _serverSocket.BeginAccept(new AsyncCallback(AcceptCallback), _serverSocket);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.LogCriticalException("AcceptCallback", ex);
                }
                CloseConnection(ci, true);

            }
        }

        private void ReceiveCallback(IAsyncResult result)
        {
            ConnectionInfo connection = (ConnectionInfo)result.AsyncState;

            try
            {
                if (!_started || _serverSocket == null)
                {
                    CloseConnection(connection, true);
                    return;
                }

                int bytesRead = connection.Socket.EndReceive(result);
                if (bytesRead != 0)
                {
                    connection.Index += bytesRead;

                    string xmlMessage = "";
                    int beginIndex = 0;
                    int endIndex = 0;
                    do
                    {
                        //do some string parsing before we convert to an XElement
                        string temp = System.Text.Encoding.UTF8.GetString(connection.Buffer, 0, connection.Index);
                        beginIndex = temp.IndexOf("<");
                        endIndex = temp.IndexOf("</AuditMessage>");

                        if (endIndex > 0)
                        {
                            endIndex = endIndex + 15;
                            int endByteIndex = System.Text.Encoding.UTF8.GetByteCount(temp.Substring(0, endIndex));

                            //nuke the bytes up to and including the close tag.
                            for (int i = endByteIndex; i < connection.Index; i++)
                            {
                                connection.Buffer[i - endByteIndex] = connection.Buffer[i];
                            }
                            connection.Index = connection.Index - endByteIndex;

                            xmlMessage = temp.Substring(beginIndex, endIndex - beginIndex);
                            int dateStart = xmlMessage.IndexOf("date=\"");
                            dateStart = (dateStart < 0) ? -1 : dateStart + 6;

                            if (_syncTime || 
                                (dateStart >= 0) && xmlMessage.Substring(dateStart, 10).Equals("0000-00-00"))
                            {  
                                int timeStart = xmlMessage.IndexOf("time=\"");
                                timeStart = (timeStart < 0) ? -1 : timeStart + 6;
                                //replace date/time info with current data data
                                if (dateStart >= 0)
                                {
                                    xmlMessage = xmlMessage.Remove(dateStart, 10);
                                    xmlMessage = xmlMessage.Insert(dateStart, DateTime.Now.ToString("yyyy-MM-dd"));
                                }
                                if (timeStart >= 0)
                                {
                                    xmlMessage = xmlMessage.Remove(timeStart, 14);
                                    xmlMessage = xmlMessage.Insert(timeStart, DateTime.Now.ToString("HH:mm:sszzz"));
                                }
                            } 

                            // pipe this back onto the UI thread
                            if (SynchronizationContext.Current == null)
                            {

                                ProcessMessage(((IPEndPoint)connection.Socket.RemoteEndPoint).Address, xmlMessage);
                            }
                            else
                            {
                                SynchronizationContext context = SynchronizationContext.Current;
                                context.Send(state =>
                                {
                                    try
                                    {
                                        ProcessMessage(((IPEndPoint)connection.Socket.RemoteEndPoint).Address, (string)state);
                                    }
                                    catch (Exception ex)
                                    {
                                        Utilities.LogCriticalException("ReceiveCallback", ex);
                                    }
                                    
                                }, xmlMessage);
                            }

                            //send the response to the client.
                            SendResponse(connection, xmlMessage);
                        }
                    }
                    while (endIndex > 0);

                    //avoid buffer overflow.
                    if ((connection.Buffer.Length - connection.Index) <= 0)
                    {
                        Array.Copy(connection.Buffer, 1000, connection.Buffer, 0, connection.Index - 1000);
                        connection.Index -= 1000;
                    }

                    //wait for more data.
                    connection.Socket.BeginReceive(connection.Buffer, connection.Index, connection.Buffer.Length - connection.Index, SocketFlags.None, new AsyncCallback(ReceiveCallback), connection);

                }
                else
                {
                    CloseConnection(connection, true);
                }
            }
            catch (Exception e)
            {
                Utilities.LogCriticalException("ReceiveCallback", e);
                CloseConnection(connection, true);
            }
        }
 
        private void SendResponse(ConnectionInfo connection, string xmlMessage)
        {
            // Get system attributes.
            int verBeginIndex = xmlMessage.IndexOf("<AuditMessage version=\"");
            if (verBeginIndex >= 0)
            {
                verBeginIndex = verBeginIndex + 23;
                int verEndIndex = xmlMessage.IndexOf('\"', verBeginIndex);
                string version = xmlMessage.Substring(verBeginIndex, verEndIndex - verBeginIndex);

                int idBeginIndex = xmlMessage.IndexOf(" id=\"");
                int sysBeginIndex = xmlMessage.IndexOf(" system=\"");
                if (idBeginIndex >= 0 && sysBeginIndex >= 0)
                {
                    idBeginIndex = idBeginIndex + 5;
                    int idEndIndex = xmlMessage.IndexOf('\"', idBeginIndex);
                    string id = xmlMessage.Substring(idBeginIndex, idEndIndex - idBeginIndex);
                    if (String.IsNullOrEmpty(id))
                    {
                        id = "0";
                    }
                    sysBeginIndex = sysBeginIndex + 9;
                    int sysEndIndex = xmlMessage.IndexOf('\"', sysBeginIndex);
                    string system = xmlMessage.Substring(sysBeginIndex, sysEndIndex - sysBeginIndex);

                    // Create and send the response.
                    ASCIIEncoding encoder = new ASCIIEncoding();
                    string outString = @"<AuditResponse version=""{0}"" system=""{1}"" id=""{2}"" />";
                    string message = string.Format(outString, version, system, id);
                    byte[] data2 = encoder.GetBytes(message);
                    int iReturnCode = encoder.GetByteCount(message);
                    connection.Socket.Send(data2, iReturnCode, SocketFlags.None);
                }
            }
        }

        private void CloseConnection(ConnectionInfo ci, bool remove)
        {
            if (ci.Socket != null)
            {
                if (ci.Socket.Connected)
                {
                    ci.Socket.Shutdown(SocketShutdown.Both);
                }
                ci.Socket.Close();
            }

            // Remove the reference to the worker socket.
            if (remove)
            {
                lock (_connections)
                {
                    _connections.Remove(ci);
                }
            }
        }

        private void ProcessMessage(IPAddress remoteIPAddress, string data)
        {
            try
            {
                if (_auditMessageEvent != null)
                    _auditMessageEvent(this, new AuditMessageEventArgs(remoteIPAddress, data));

            }
            catch (Exception e)
            {
                Utilities.LogCriticalException("MessageReceived", e);
            }
        }

        /// <summary>
        /// Disposes the server and its resources.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Stop();
            }
            catch (Exception e)
            {
                Utilities.LogCriticalException("Dispose", e);
            }
        }
    }
}
