using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;
using Cognex.VisionPro.QuickBuild.IO.Resources;
using System.Runtime.Serialization;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Utilizing the Transmission Control Protocol (TCP) and the Internet Protocol (IP)
    /// a cognex proprietary device can communicate with an external PC presentation
    /// application using standard socket communications. There are two modes of operation that can be
    /// deployed; 'server mode' and 'client mode'. In 'server mode' the IOTCPIP instance
    /// will listen for connections on the port designated by the user. The user can get the
    /// count of connected clients via the 'ClientConnectionCount' property.
    /// When in 'client mode' the IOTCPIP instance will attempt to connect to the port designated as long as the 'Host' and 'Port Number'
    /// properties are set correctly.
    /// When in 'client mode', you can connect to the specified host and port to retrieve the active message assuming that the IO transport is
    /// enabled but if the host and port number value is invalid then the open command will not fail and
    /// will wait for the connect to be successful until the timeout, has expired  and raising an
    /// error.
    /// </summary>
    [Serializable]
    public partial class CogIOTCPIP : CogIODevice, ICogIOTCPIP
    {
        /// <summary>
        /// Communication mode of the TCPIP Device
        /// </summary>
        public enum DeviceMode
        {
            Server = 0,
            Client = 1
        }

        /// <summary>
        /// Holds the socket and the receive buffer of one asynchronous read
        /// </summary>
        public class SocketPacket
        {
            public const int BufferSize = 2048;

            public Socket mSocket = null;
            public byte[] mData = new byte[BufferSize];
            public int JobID;
            public System.Text.StringBuilder sb = new System.Text.StringBuilder();
        } 

        #region Global Unique Serialization Ids
        private const long Sf0                           = 4L;
        public const long SfHostName                     = Sf0 << 0;
        public const long SfPortNumber                   = Sf0 << 1;
        public const long SfEncoding                     = Sf0 << 2;
        public const long SfQueueSize                    = Sf0 << 3;
        public const long SfTimeout                      = Sf0 << 4;
        public const long SfEnabled                      = Sf0 << 5;
        public const long SfOpen                         = Sf0 << 6;
        public const long SfClose                        = Sf0 << 7;
        public const long SfOutputMsgTerminator          = Sf0 << 8;
        public const long SfOutputMsgDelimiter           = Sf0 << 9;
        public const long SfClientType                   = Sf0 << 10;
        public const long SfClientAutoReconnect          = Sf0 << 11;
        public const long SfOutputOnlyFailedResults      = Sf0 << 12;
        protected const long SfNextSf                    = Sf0 << 13;

        #endregion

        /// <summary>
        /// An event to notify clients that a stream message has been received
        /// </summary>
        public event CogIOStreamMessageEventHandler MessageReceived;
        /// <summary>
        /// An event to notify clients that a stream message has been sent
        /// </summary>
        public event CogIOStreamMessageEventHandler MessageSent;
        /// <summary>
        /// An event to notify clients that a job has been stopped
        /// </summary>
        public event CogIOStreamJobCanStopEventHandler JobCanStop;
        /// <summary>
        /// An event to notify clients to the state of the connection
        /// </summary>
        public event CogIOStreamConnectionChangedEventHandler ServerConnectionChanged;
        /// <summary>
        /// An event to notify clients to the state of the connection
        /// </summary>
        public event CogIOStreamConnectionChangedEventHandler ClientConnectionChanged;
        /// <summary>
        /// An event to notify clients of a Socket Read Error
        /// </summary>
        public event CogIOStreamErrorEventHandler SocketReadError;
        /// <summary>
        /// An event to notify clients of a Socket Write Error
        /// </summary>
        public event CogIOStreamErrorEventHandler SocketWriteError;

        // Used to serialize access to the device. Necessary because there are 3 threads
        // that are communicating, the a user thread calling open
        // the server listen loop thread, and the server writer loop thread.
        [NonSerialized] private object _syncStopPendingList = new object();


        [NonSerialized] private List<int> _stopPendingList;
        [NonSerialized] private CogIOSemaphore _dataProcessingSemaphore = new CogIOSemaphore(0, 1);
        [NonSerialized] private Thread _dataHandlerThread = null;
        [NonSerialized] private CogIOThreadCommand _dataProcessingCommand;
        [NonSerialized] private CogIOThreadsState _threadState;

        [NonSerialized] private Socket _socket;

        [NonSerialized] private object _syncOutputList = new object();
        [NonSerialized] private List<CogIOOutputData> _outputList;

        [NonSerialized] private ManualResetEvent _connected = new ManualResetEvent(false);


        [NonSerialized] private CogIOTCPClient _client;
        [NonSerialized] private CogIOTCPServer _server;

        [NonSerialized] private string _openError = null;
        [NonSerialized] private bool _clientAutoConnect = false;
        [NonSerialized] private object _syncAutoReconnect = new object();
        [NonSerialized] private object _syncClient = new object();
        [NonSerialized] private object _syncClose = new object();
        [NonSerialized] private bool _IOEnabled = false;

        /// <summary>
        /// Base class for states of the threads
        /// </summary>
        private class CogIOThreadsState : CogIOThreadsStateBase
        {
            private States _state;
            private readonly object _statesLock = new object();
            /// <summary>
            /// If a thread is in state 'Running'
            /// </summary>
            public override bool IsRunning()
            {
                lock(this._statesLock)
                {
                    return this._state == States.Running;
                }
            }

            /// <summary>
            /// If a thread is in state 'Stopped'
            /// </summary>
            public bool IsStopped()
            {
                lock(this._statesLock)
                {
                    return this._state == States.Stopped;
                }
            }

            /// <summary>
            /// If a thread is in state 'Terminated'
            /// </summary>
            public bool IsTerminated()
            {
                lock(this._statesLock)
                {
                    return this._state == States.Terminated;
                }
            }

            /// <summary>
            /// Get and or set the state of the thread
            /// </summary>
            public States ProcessingThreadState
            {
                get
                {
                    lock(this._statesLock)
                    {
                        return this._state;
                    }
                } 
                set
                {
                    lock(this._statesLock)
                    {
                        this._state = value;
                    }
                    
                }
            }
        }
        
        /// <summary>
        /// CogIOTCPIP Constructor
        /// </summary>
        /// <param name="strDeviceName">Device name</param>
        /// <param name="mode">'Server' or 'Client' operating mode.</param>
        public CogIOTCPIP(string strDeviceName, DeviceMode mode) : base(strDeviceName)
        {
            _devMode  = mode;
            _encoding = CogIOEncodingConstants.ASCII;
            _timeout = 1000;  
            _outputMsgTerminator = "";
            _outputMsgDelimiter = "";
            _host = "localhost";
            _portNum = 5000;
            _queueSize = 32;
            _enabled = true;
            _outputOnlyFailedResult = false;
            Initialize();
        }

        /// <summary>
        /// CogIOTCPIP Constructor
        /// </summary>
        /// <param name="mode">'Server' or 'Client' operating mode.</param>
        public CogIOTCPIP(DeviceMode mode) : this("TCPIP", mode)
        {
        }

        /// <summary>
        /// Serialization Constructor
        /// </summary>
        public CogIOTCPIP(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            Initialize();
        }

        /// <summary>
        /// Initialization, common for all constructors
        /// </summary>
        private void Initialize()
        {
            _stopPendingList   = new List<int>();
            _threadState       = new CogIOThreadsState();
            _dataProcessingCommand = new CogIOThreadCommand();
            _outputList        = new List<CogIOOutputData>();
        }

        private int _timeout;

        /// <summary>
        /// Timeout value in milliseconds
        /// </summary>
        public int Timeout
        {
          get {return _timeout;}
          set
          {
            if (value < 0)
                throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPIllegalTimeout"));
            if (_timeout != value)
            {
              _timeout = value;
              if (_socket != null)
              {
                _socket.ReceiveTimeout = this.Timeout;
                _socket.SendTimeout = this.Timeout;
              }
              OnChanged(SfTimeout);
            }
          }
        }

        private string _host;
        
        /// <summary>
        /// Host name or IP address in string form as in 127.0.0.1
        /// </summary>
        public string Host
        {
            get { return _host; }
            set
            {
                if (IsDeviceOpen)
                    throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPIllegalHostChange"));
                if (_host != value)
                {
                    _host = value;
                    base.OnChanged(SfHostName);
                }
            }
        }
        
        private int _portNum;

        /// <summary>
        /// The port number for the device to operate on.
        /// If the operating mode is 'Server' then the device is listening for any connections
        /// on this port.
        /// If the operating mode is 'Client' then the port is what the device will try to connect to.
        /// </summary>
        public int PortNumber
        {
            get { return _portNum; }
            set
            {
                if (IsDeviceOpen)
                    throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPIllegalPortNumberChange"));
                if (value < 0)
                    throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPIllegalPortNumber"));
                if (value > MaxPortNumber)
                    throw new ArgumentOutOfRangeException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPIllegalMaxPortNumber"), MaxPortNumber));
                if (_portNum != value)
                {
                    _portNum = value;
                    base.OnChanged(SfPortNumber);
                }
            }
        }

        private DeviceMode _devMode;

        /// <summary>
        /// The 'Server' or 'Client' operating mode for this device
        /// </summary>
        public DeviceMode Mode
        {
            get { return _devMode; }
        }

        /// <summary>
        /// Returns the count of the number of connected clients
        /// </summary>
        public int ClientConnectionCount
        {
            get 
            {
                if (_server == null)
                    return 0;
                return _server.TotalConnections;
            }
        }

        /// <summary>
        /// Returns if the Client is currently connected to the server
        /// </summary>
        public bool IsClientConnected
        {
            get
            {
                if (_socket == null)
                    return false;
                return _socket.Connected;
            }
        }

        /// <summary>
        /// Sets the Client up handle a lost connection and attempt to automatically reconnect to the server.
        /// </summary>
        /// <remarks>This only applies to Client mode.</remarks>
        public bool ClientAutoReconnect
        {
          get { return _clientAutoConnect; }
          set 
          { 
            if (value != _clientAutoConnect)
            {
              _clientAutoConnect = value;
              lock (this._syncClient)
              {
                if (value == false)
                {
                  if (_client != null)
                      this._client.Close();
                }
              }
              OnChanged(SfClientAutoReconnect);
            }
          }
        }

        private bool _enabled;
        /// <summary>
        /// Set to true to allow for the reading and coping of data even when the
        /// IO Device is not enabled at the IOLink level. This mode is useful when trying to
        /// measure the overhead associated with the IO mechanism as a whole.
        /// </summary>
        /// <remarks>
        /// When this opertional mode is enabled, you can continue to write through to device when the IO Comm.Enable is set to false.
        /// </remarks>
        public bool IOEnabled
        {
          get {return _IOEnabled;}
          set
          {
            if (_IOEnabled != value)
                _IOEnabled = value;
          }
        }
  
        private bool _outputOnlyFailedResult;

        /// <summary>
        /// Indicates wther VisionPro will output only failed acquisisions
        /// or will output of result regardless of success or failure.
        /// </summary>
        public bool OutputOnlyFailedResult
        {
          get { return _outputOnlyFailedResult; }
          set 
          { 
            if (value != _outputOnlyFailedResult)
            {
              _outputOnlyFailedResult = value;
              OnChanged(SfOutputOnlyFailedResults);
            }
          }
        }

        private CogIOEncodingConstants _encoding;

        /// <summary>
        /// Data encoding used to read and write data over the TCP/IP. 
        /// </summary>
        public CogIOEncodingConstants Encoding
        {
          get {return _encoding;}
          set 
          { 
            if (value < CogIOEncodingConstants.ASCII || value > CogIOEncodingConstants.RAW8BIT )
              throw new ArgumentOutOfRangeException("Encoding");
            if (_encoding != value)
            {
              _encoding = value;
              OnChanged(SfEncoding);
            }
          }
        }

        private int _queueSize;
        /// <summary>
        /// Number of data objects that can be queued up for writing in the data
        /// processing queue until an attempt to queue up another data object for writing to the device fails.
        /// When queue size is exceeded, the queue overflows.
        /// </summary>
        public int QueueSize
        {
          get {return _queueSize;}
          set 
          { 
            if (value < 1)
              throw new ArgumentOutOfRangeException("QueueSize");
            if (_queueSize != value)
            {
              _queueSize = value;
              OnChanged(SfQueueSize);
            }
          }
        }

        private string _outputMsgTerminator;
        
        /// <summary>
        /// End of message text string. All TCPIP output messages will end with text A.K.A an appended
        /// string to any data that we send using the TCPIP_IO component. This field cannot be null, but can
        /// be an empty string.
        /// </summary>
        /// <seealso cref="Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOTCPIP.OutputMessageDelimiter"/> 
        public string OutputMessageTerminator
        {
          get {return _outputMsgTerminator;}
          set 
          { 
            if (value != _outputMsgTerminator)
            {
              _outputMsgTerminator = value;
              OnChanged(SfOutputMsgTerminator);
            }
          }
        }

        private string _outputMsgDelimiter;
        /// <summary>
        /// Prefix message, AKA prepended string to any data that we send using the TCPIP_IO component. This field
        /// cannot be null, but can be an empty string.
        /// </summary>
        /// <seealso cref="Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOTCPIP.OutputMessageTerminator"/>
        public string OutputMessageDelimiter
        {
          get {return _outputMsgDelimiter;}
          set 
          { 
            if (value != _outputMsgDelimiter)
            {
              _outputMsgDelimiter = value;          
              OnChanged(SfOutputMsgDelimiter);
            }
          }
        }

        /// <summary>
        /// Maximum value allowable for the port number
        /// </summary>
        private const int MaxPortNumber = 65535;

        /// <summary>
        /// Closes the connected socket
        /// </summary>
        private void CloseSocket()
        {
            if (_socket != null)
                {
                    try
                    {
                        _socket.Close();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
                _socket = null;
        }

        /// <summary>
        /// Gets or sets the Socket used to communicate over the TCPIP link
        /// </summary>
        private Socket InternalSocket
        {
          get { return _socket; }
          set { _socket = value; }
        }

        /// <summary>
        /// Gets or sets the error(s) recieved in opening the TCPIP link
        /// </summary>
        private string OpenError
        {
          get { return _openError; }
          set { _openError = value; }
        }

        /// <summary>
        /// Sets the Connected Event. Used as a global method for all open types
        /// </summary>
        private void Connected()
        {
            _connected.Set();
        }

        /// <summary>
        /// Pulls the encoder based off of the set encoder from Encoding base compoenet list
        /// </summary>
        /// <returns>Encoding</returns>
        private Encoding Encoder()
        {
            switch (_encoding)
            {
                case CogIOEncodingConstants.ASCII:
                    return System.Text.Encoding.ASCII;
                case CogIOEncodingConstants.UTF8:
                    return System.Text.Encoding.UTF8;
                case CogIOEncodingConstants.UTF16:
                    return System.Text.Encoding.Unicode;
                case CogIOEncodingConstants.UTF16BE:
                    return System.Text.Encoding.BigEndianUnicode;
                case CogIOEncodingConstants.RAW8BIT:
                    // The RAW8BIT setting is mapped to ISO-8859-1 by this switch, which maps each
                    // byte to one character. Any unlisted value falls back to ASCII.
                    return System.Text.Encoding.GetEncoding("iso-8859-1");
                default:
                    return System.Text.Encoding.ASCII;
            }
        }

        /// <summary>
        /// Common handling of an open socket error
        /// </summary>
        private void SocketOpenError()
        {
            if (this.Mode == DeviceMode.Client)
            {
                this.UpdateClientConnectionChange(0);
                // Setting Terminate here makes the error helpers suppress their events while the
                // failed open is torn down.
                this._dataProcessingCommand.Command = CogIOThreadCommand.Commands.Terminate; 
                if ((this.IOEnabled) && (this.ClientAutoReconnect))
                {
                    this.CloseAndConnectClient(true);
                }
                else
                {
                    this.ClientAutoReconnect = false;
                    this.CloseSocket();
                }
            }
            else
                this.CloseSocket();
            // The event is always set, even on failure, so a thread blocked in Open returns
            // promptly instead of waiting out the full timeout.
            this._connected.Set();
        }

        private void PostJobCanStop(int jobID)
        {
            if (JobCanStop != null)
                JobCanStop(this, new CogIOStreamJobCanStopEventArgs(jobID));
        }

        /// <summary>
        /// Centralized Method for sending the event of a message that was read off the TCPIP port
        /// </summary>
        /// <param name="message">Message (TCPIP data) read off of the TCPIP port.</param>
        /// <param name="total">Byte Count of the data array</param>
        private void SendInputMessage(Byte[] message, int total)
        {
            // Input is only reported when both the device and IOEnabled are on. Otherwise received
            // data is dropped silently.
            if ((!this.Enabled) || (!this.IOEnabled))
                return;
            if(this.MessageReceived != null)
                this.MessageReceived(this, new CogIOStreamMessageEventArgs(this.Encoder().GetString(message, 0, total)));
        }

        /// <summary>
        /// Centralized Method for sending the event of a message that was sent out of the TCPIP port
        /// </summary>
        /// <param name="message">Message (TCPIP data) that was sent out.</param>
        private void SendOutputMessage(Byte[] message)
        {
            if ((!this.Enabled) || (!this.IOEnabled))
                return;
            if(this.MessageSent != null)
                this.MessageSent(this, new CogIOStreamMessageEventArgs(this.Encoder().GetString(message)));
        }

        /// <summary>
        /// Updates the Server clients count
        /// </summary>
        /// <param name="count">Count of connections</param>
        private void UpdateClientCount(int count)
        {
            if (this.ServerConnectionChanged != null)
                this.ServerConnectionChanged(this, new CogIOStreamConnectionChangedEventArgs(count));
        }

        /// <summary>
        /// Updates the client connection status
        /// </summary>
        /// <param name="count">Client Connected</param>
        private void UpdateClientConnectionChange(int count)
        {
            if(this.ClientConnectionChanged != null)
                this.ClientConnectionChanged(this, new CogIOStreamConnectionChangedEventArgs(count));
        }

        private void CloseAndConnectClient(bool wait)
        {
            try
            {
                // Closing and nulling the socket happens under this lock so that two failing
                // callbacks cannot both close the same socket. Only the first caller gets past the
                // null checks.
                lock (this._syncAutoReconnect)
                {
                    if (_client == null)
                        return;
                    if (_client.ClientSocket == null)
                        return;
                    if (_client != null)
                    {
                        if (_client.ClientSocket != null)
                        {
                            _client.ClientSocket.Close();
                            _client.ClientSocket = null;
                        }
                    }
                }

                // Reconnecting happens outside the lock because StartClientAutoConnect may block
                // until the retry thread has started.
                if (_client != null)
                {
                    _client.StartClientAutoConnect(wait);
                }
            }
            catch {}
        }


        /// <summary>
        /// Intelligently catches any socket exceptions or normal closing related exceptions. This should
        /// be used by the 'Client' mode methods.
        /// </summary>
        /// <param name="message">Error message.</param>
        private void PostClientSocketReadError(string message, int errorCode)
        {
            this.UpdateClientConnectionChange(0);
            if (_dataProcessingCommand.Command != CogIOThreadCommand.Commands.Terminate)
            {
                if (SocketReadError != null)
                    SocketReadError(this,new CogIOStreamErrorEventArgs(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPClientErrorMessage"), this.Host, this.PortNumber), errorCode));
            }
            this.CloseAndConnectClient(true);
        }

        /// <summary>
        /// Intelligently catches any socket exceptions or normal closing related exceptions. This should
        /// be used by the 'Client' mode methods.
        /// </summary>
        /// <param name="message">Error message.</param>
        private void PostClientSocketWriteError(string message, int errorCode)
        {
            this.UpdateClientConnectionChange(0);
            if (_dataProcessingCommand.Command != CogIOThreadCommand.Commands.Terminate)
            {
                if (SocketWriteError != null)
                    SocketWriteError(this,new CogIOStreamErrorEventArgs(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPClientErrorMessage"), this.Host, this.PortNumber), errorCode));
            }
            this.CloseAndConnectClient(false);
        }

        /// <summary>
        /// Intelligently catches any socket exceptions or normal closing related exceptions. This should
        /// be used by the 'Server' mode methods.
        /// </summary>
        /// <param name="message">Error message</param>
        private void PostSocketServerReadError(string message, int errorCode)
        {
            if (_dataProcessingCommand.Command == CogIOThreadCommand.Commands.Terminate)
                return;
            if (SocketReadError != null)
                SocketReadError(this, new CogIOStreamErrorEventArgs(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPServerErrorMessage"), this.Host, this.PortNumber), errorCode));
        }

        /// <summary>
        /// Intelligently catches any socket exceptions or normal closing related exceptions. This should
        /// be used by the 'Server' mode methods.
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="errorCode">Error Code</param>
        private void PostSocketServerWriteError(string message, int errorCode)
        {
            if (_dataProcessingCommand.Command == CogIOThreadCommand.Commands.Terminate)
                return;
            if (SocketWriteError != null)
                SocketWriteError(this, new CogIOStreamErrorEventArgs(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPServerErrorMessage"), this.Host, this.PortNumber), errorCode));
        }

        /// <summary>
        /// Returns whether the device is open or not.
        /// </summary>
        public override bool IsDeviceOpen
        {
            // Open is defined solely by a non-null socket. In server mode that is the listening
            // socket; in client mode it is the connected one.
            get { return _socket != null; }
        }

        /// <summary>
        /// Enables or disables the device. A disabled device neither opens nor writes.
        /// </summary>
        public override bool Enabled
        {
          get {return _enabled;}
          set 
          { 
            if (_enabled != value)
            {
              _enabled = value; 
              OnChanged(SfEnabled);
            }
          }
        }

        /// <summary>
        /// Opens the 'Client' type communication. This involves creating a new TCPIP socket
        /// and setting the socket options.
        /// </summary>
        private void OpenClient()
        {
            try
            {
                //create new network socket for creating a TCPIP link
                this._socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                this._socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, new LingerOption(true, 5));
            }
            catch (SocketException ex)
            {
                this.OpenError = string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPFailedToCreateSocket"), ex.Message, ex.ErrorCode);
                SocketOpenError();
                return;
            }
            catch (Exception ex)
            {
                OpenError = ex.Message;
                SocketOpenError();
                return;
            }
            OpenError = string.Empty;
            this._client.Connect(true, this._socket);
        }

        /// <summary>
        /// Opens the device for communication. This method will create all important
        /// threads and communication between the class will start when the device is enabled.
        /// </summary>
        public override void Open()
        {
            if (!Enabled)
                return;

            if ((IsDeviceOpen) && (_dataHandlerThread != null))
                return;
            // With auto-reconnect on and a client object already present, reopening only restarts
            // the retry thread. The queues and events are not reset.
            if ((this.Mode == DeviceMode.Client) && (ClientAutoReconnect))
            {
                bool connectionObj = false;
                lock (this._syncClient)
                {
                    connectionObj = (_client != null);
                }
                if (connectionObj)
                {
                    this._client.StartClientAutoConnect(false);
                    return;
                }
            }
            // These resets must run before any worker thread starts, otherwise a stale release or
            // signal from a previous session could wake the new threads early.
            this._stopPendingList.Clear();
            this._connected.Reset();
            this._dataProcessingSemaphore.Reset();
            this._dataProcessingCommand.Command = CogIOThreadCommand.Commands.Uninitialize;

            if (Mode == DeviceMode.Client)
            {
                lock (this._syncClient)
                {
                    _client = new CogIOTCPClient(this);
                    OpenClient();
                }
            }
            else
            {
                this._server = new CogIOTCPServer(this);

                if (this._dataHandlerThread == null)
                {
                    this._dataHandlerThread = ObriNorProThread.MakeNewThread(new ThreadStart(this._server.Open));
                    this._dataHandlerThread.Name = "TCPIPServer:Port" + this.PortNumber.ToString();
                    this._dataHandlerThread.Start();
                }
            }
            // The wait allows ten seconds beyond Timeout. With the default of 1000 ms, Open blocks
            // for up to 11 seconds before treating the connection as not established.
            if (!this._connected.WaitOne((this.Timeout + 10000), false))
            {
                if (this.Mode == DeviceMode.Server)
                    this.CloseServer(true);
                else if (!this.ClientAutoReconnect)
                    this.CloseClient(true);
            }

            // Open has failed when no socket exists after the wait. With auto-reconnect in client
            // mode, that is not an error, because the retry thread keeps trying in the background.
            if (this._socket == null)
            {
                if ((this.Mode == DeviceMode.Client) && (ClientAutoReconnect))
                    return;
                this._client = null;
                this._server = null;
                this._dataHandlerThread = null;
                throw new CogIOOpenFailureException("CogIOTCPIP:" + string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPOpenFailure"), this.Mode, this.Host, this.PortNumber) + "\r\n" + this.OpenError);
            }

            this.OnChanged(SfOpen);
        }

        /// <summary>
        /// Closes the device by setting the terminate flag and releases the thread
        /// </summary>
        private void CloseSetup()
        {
            // Terminate must be set before the release, so the woken writer sees it and leaves its
            // loop instead of sending.
            this._dataProcessingCommand.Command = CogIOThreadCommand.Commands.Terminate;
            this._dataProcessingSemaphore.Release();
            lock (this._syncOutputList)
                this._outputList.Clear();
        }

        /// <summary>
        /// Processes the rest of the unit components
        /// </summary>
        private void CloseLastStep()
        {
            lock(this._syncStopPendingList)
            {
                if (this._stopPendingList.Count > 0)
                {
                    // Every pending stop gets JobCanStop at close, whether or not its queue had
                    // drained. Any remaining output is discarded first.
                    for(int i = this._stopPendingList.Count - 1; i >= 0; i--)
                    {
                        if (this.NumberOfJobItems(this._stopPendingList[i]) > 0)
                        {
                            lock(this._syncOutputList)
                                this._outputList.Clear(); 
                        }
                        this.PostJobCanStop(this._stopPendingList[i]);
                    }
                    this._stopPendingList.Clear();                
                }
            }
            this._client = null;
            this._server = null;
            
            this.OnChanged(SfClose); 
        }

        private void CloseWait(bool wait)
        {
            if (this._dataHandlerThread != null)
            {
                if (wait)
                {
                    this._dataHandlerThread.Join();
                }
                this._dataHandlerThread = null;
            }
            this._dataProcessingSemaphore.Reset();
        }

        /// <summary>
        /// Closes the device used in Client mode.
        /// </summary>
        private void CloseClient(bool wait)
        {
            try
            {
                lock (this._syncClose)
                {
                    // When auto-reconnect is on, the guard is skipped so that a close always tears
                    // down the retry thread as well. Disabling ClientAutoReconnect below also
                    // closes the client's retry loop.
                    if (!this.ClientAutoReconnect)
                    {
                        if ((this._dataProcessingCommand.Command == CogIOThreadCommand.Commands.Terminate) ||
                            (this._client == null) ||
                            ((!this.IsDeviceOpen) && (this._dataHandlerThread == null)))
                        {
                            return;
                        }
                    }
                    this.ClientAutoReconnect = false;
                    this.CloseSetup();
                }
                // Joining the worker happens outside _syncClose so that a worker calling back into
                // the close path does not deadlock on this lock.
                this.CloseWait(wait);

                this.CloseSocket();
                this.CloseLastStep();
            }
            catch (ThreadStateException)
            {}
            catch (Exception ex2)
            {
                throw new CogIOCloseFailureException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPFailedClose"), ex2.Message));
            }
        }

        /// <summary>
        /// Closes the device used in Server mode.
        /// </summary>
        private void CloseServer(bool wait)
        {
            try
            {
                // A second close returns early once Terminate is set, which makes CloseServer
                // reentrant from the listen thread.
                if  (((!this.IsDeviceOpen) && (this._dataHandlerThread == null)) ||
                    (this._dataProcessingCommand.Command == CogIOThreadCommand.Commands.Terminate))
                {
                    return;
                }
                this.CloseSetup();

                // Closing the listening socket makes Accept throw on the listen thread, which ends
                // its loop. Only after that does the server close each client connection.
                this.CloseSocket();
                this._server.Close();
                this.CloseWait(wait);
                this.CloseLastStep();
            }
            catch(Exception exc)
            {
                throw new CogIOCloseFailureException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPFailedClose"), exc.Message));
            }
        }

        /// <summary>
        /// Closes the device for communication.
        /// </summary>
        public override void Close()
        {
            if (this.Mode == DeviceMode.Server)
                CloseServer(true);
            else
                CloseClient(true);
        }

        /// <summary>
        /// Clears the data currently queued up for writing
        /// </summary>
        public void Clear()
        {
            if (!this.Enabled)
                return;

            lock (this._syncOutputList)
                this._outputList.Clear();
        }

        /// <summary>
        /// Clears the queued up for writing data that is associated with this task.
        /// Does not clear any information that is currently being written to the device.
        /// </summary>
        /// <param name="jobID">Job whose queued data is cleared</param>
        public void Clear(int jobID)
        {
            if (!this.Enabled)
                return;

            lock (this._syncOutputList)
            {
                // Iterating backward keeps indices valid while RemoveAt shifts the later items.
                for (int i = this._outputList.Count - 1; i > -1; i--)
                {
                    if (((CogIOTCPIPOutputData)this._outputList[i]).JobID == jobID)
                        this._outputList.RemoveAt(i);
                }
            }
            // Registering the stop releases the writer so it can post JobCanStop once this job has
            // no queued items left.
            this.AddStopID(jobID);
        }

        /// <summary>
        /// Creates an array of bytes from a string.
        /// This method uses the encoding from Class encode member.
        /// </summary>
        /// <param name="text">Message to encode</param>        
        public Byte[] Encode(string text)
        {
            if (text == null)
                throw new ArgumentNullException("text");
            // An empty message produces a zero-length array without consulting the encoder. A null
            // message throws.
            if (text == "")
                return new Byte[0];

            return this.Encoder().GetBytes(text);
        }

        /// <summary>
        /// Returns the count of items queued up for writing associated with this task in addition to the data (possibly) currently being written to the device.
        /// </summary>
        private int NumberOfJobItems(int jobID)
        {
            int count = 0;
            lock (this._syncOutputList)
            {
                for (int i = this._outputList.Count - 1; i > -1; i--)
                {
                    if (((CogIOTCPIPOutputData)this._outputList[i]).JobID == jobID)
                        count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns whether or not this task is currently associated with data that is being written or  queued up for writing.
        /// </summary>
        public bool IsRunning(int jobID)
        {
            return (this.NumberOfJobItems(jobID) > 0);
        }

        private void AddStopID(int jobID)
        {
            lock(this._syncStopPendingList)
            {
                if (!this._stopPendingList.Contains(jobID))
                    this._stopPendingList.Add(jobID);
            }
            this._dataProcessingSemaphore.Release();
        }

        /// <summary>
        /// Stops a task from accepting new tasks to do but allows current tasks to complete. When task completes the JobCanStop event is sent.
        /// To accelerate this process, you can opt to clear the queued up items.
        /// </summary>
        /// <param name="jobID">Job to schedule stop</param>
        /// <param name="flush">flush any pending job queue items that is associated with this job.</param>
        ///<remarks>This method does not block</remarks>
        public void Stop(int jobID, bool flush)
        {   
            if (flush)
                this.Clear(jobID);
            else
                this.AddStopID(jobID);
        }

        /// <summary>
        /// Lets the management of the data and threads that a device owns
        /// within the Framework in order to assist in synchronization.
        /// </summary>
        /// <param name="jobID">Unique ID of the job that has stopped</param>
        public void Stopped(int jobID)
        {
            lock(this._syncStopPendingList)
            {
                if (this._stopPendingList.Contains(jobID))
                    this._stopPendingList.Remove(jobID);
            }
        }

        /// <summary>
        /// Adds data to the queue to be written to the device
        /// </summary>
        /// <param name="data">Data to be written to the device.</param>
        /// <exception cref="InvalidOperationException">If device is not open</exception>
        public override void Write(CogIOOutputData data)
        {
            if (!this.Enabled)
                return;

            if (IsDeviceOpen == false)
                throw new InvalidOperationException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPDeviceIsNotOpen"), this.Host));

            lock (this._syncOutputList)
            {
                // The check refuses any item once QueueSize items are pending, so the queue never
                // holds more than QueueSize items while only this method and the string overload
                // add to it. With the default size of 32, the 33rd pending item is refused until
                // the writer thread dequeues one.
                if (this._outputList.Count >= this.QueueSize)
                     throw new ArgumentOutOfRangeException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkIOHandlerStreamQueueOverflow"));
                
                _outputList.Add(data);
            }
            // Each queued item releases the semaphore once so the writer thread wakes and dequeues
            // it. The writer also wakes on Stop and Close releases and simply loops when the list
            // is empty.
            this._dataProcessingSemaphore.Release();
        }

        /// <summary>
        /// Adds data to the queue to be written to the device
        /// </summary>
        /// <param name="jobId">Job the message belongs to</param>
        /// <param name="message">Message to be written to device</param>
        public bool Write(int jobId, string message)
        {
            if (!this.Enabled)
                return true;

            if (IsDeviceOpen == false)
                throw new InvalidOperationException(string.Format(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTCPDeviceIsNotOpen"), this.Host));

            CogIOOutputData data = new CogIOTCPIPOutputData(this, jobId, message);
            lock (this._syncOutputList)
            {
                // Unlike the other overload, a full queue is reported by returning false instead
                // of throwing, so callers must check the result to know whether the message was
                // queued.
                if (this._outputList.Count >= this.QueueSize)
                     return false;
                
                _outputList.Add(data);
            }
            this._dataProcessingSemaphore.Release();
            return true;
        }

        public void OnDeserialization(object sender)
        {
        }

    }
}
