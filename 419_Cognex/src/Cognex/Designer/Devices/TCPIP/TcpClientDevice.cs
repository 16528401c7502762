using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting;
using NLog;

namespace Cognex.Designer.Devices.TCPIP {
    /// <summary>
    /// A client of a basic TCP connection.
    /// </summary>
    [TypeName( "TcpClientDevice" )]
    [DisplayName( "Basic Client" )]
    [Category( "TCP" )]
    [Parameter( 0, "RemoteAddress", "Remote Address", typeof( string ), "127.0.0.1" )]
    [Parameter( 1, "Port", "Port", typeof( int ), 7890 )]
    [Parameter( 2, "BufferSize", "Buffer Size", typeof( int ), DEFAULT_BUFFER_SIZE )]
    [Parameter( 3, "NumberOfBuffers", "Number of Buffers", typeof( int ), 10 )]
    public class TcpClientDevice : ScriptableDevice, ICommunicationDevice {
        /// <summary>
        /// The default size of the TCP buffer.
        /// </summary>
        public const int DEFAULT_BUFFER_SIZE = 8192;
        /// <summary>
        /// Contains methods for encoding the received data into text.
        /// </summary>
        public readonly Encoding TextEncoder = Encoding.UTF8;

        /// <summary>
        /// The unique ID of this client.
        /// </summary>
        private readonly string _id = Guid.NewGuid().ToString();
        /// <summary>
        /// The logger.
        /// </summary>
        private readonly Logger _logger = SystemLog.GetCurrentClassLogger();

        /// <summary>
        /// The size of the TCP buffer.
        /// </summary>
        private int _bufferSize;
        /// <summary>
        /// A queue of buffered data.
        /// </summary>
        private Queue<byte[]> _buffers;
        /// <summary>
        /// Guards access to the queue of buffered data.
        /// </summary>
        private readonly object _buffersLock = new object();
        /// <summary>
        /// The incoming data.
        /// </summary>
        private byte[] _data;
        /// <summary>
        /// Whether the client is connected.
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// The maximum number of buffers allowed for this client.
        /// </summary>
        private int _numberOfBuffers;
        /// <summary>
        /// The TcpClient used to send and receive messages.
        /// </summary>
        private TcpClient _tcpClient;

        /// <summary>
        /// Data has been received.
        /// </summary>
        public event EventHandler DataReceived;

        /// <summary>
        /// The port number used by the server.
        /// </summary>
        [Saved]
        public int Port { get; set; }

        /// <summary>
        /// The address of the server to which to connect.
        /// </summary>
        [Saved]
        public string RemoteAddress { get; set; }

        /// <summary>
        /// The size of the TCP buffer.
        /// </summary>
        [Saved]
        public int BufferSize {
            get { return _bufferSize; }
            set {
                // The socket's receive buffer is updated at once if a connection exists. The queue
                // and _data are only reset when the value actually changes.
                if ( _tcpClient != null ) {
                    _tcpClient.ReceiveBufferSize = value;
                }

                if ( _bufferSize == value ) {
                    return;
                }
                _bufferSize = value;

                // ResetBuffers discards all unread queued data and replaces _data. A receive that
                // is already posted still writes into the old array.
                ResetBuffers();

            }
        }

        /// <summary>
        /// The maximum number of buffers allowed for this client.
        /// </summary>
        [Saved]
        public int NumberOfBuffers {
            get { return _numberOfBuffers; }
            set {
                if ( _numberOfBuffers == value ) {
                    return;
                }

                _numberOfBuffers = value;
                // Changing the limit also discards all unread queued data.
                ResetBuffers();
            }
        }

        /// <summary>
        /// Whether the queue contains any unread buffers.
        /// </summary>
        public bool HasBufferedData {
            get { return ( _buffers != null && _buffers.Any() ); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpClientDevice"/> class.
        /// </summary>
        public TcpClientDevice()
            : this( DEFAULT_BUFFER_SIZE ) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpClientDevice"/> class.
        /// </summary>
        /// <param name="bufferSize">The suggested size of the TCP buffer.</param>
        private TcpClientDevice( int bufferSize ) {
            // The field starts at 0, so this assignment always differs from it and allocates the
            // queue and _data before any connect.
            BufferSize = bufferSize;
            NumberOfBuffers = 10;
        }

        /// <summary>
        /// Gets the oldest data in chronological order, or an empty array if all data has been read.
        /// </summary>
        /// <returns>The specified data.</returns>
        public byte[] ReadOldestBuffer() {
            lock ( _buffersLock ) {
                if ( _buffers.Any() ) {
                    return _buffers.Dequeue();
                }
            }

            return new byte[0];
        }

        /// <summary>
        /// Gets all of the unread data in chronological order, or an empty array if all data has been read.
        /// </summary>
        /// <returns>A byte array containing all of the data that every connection has not yet read.</returns>
        public byte[] ReadAllData() {
            // The total length is summed first so the result is allocated once. With an empty
            // queue this returns an empty array.
            lock ( _buffersLock ) {
                var data = new byte[_buffers.Sum( e => e.Length )];
                var i = 0;
                while ( _buffers.Any() ) {
                    var buffer = _buffers.Dequeue();
                    Array.Copy( buffer, 0, data, i, buffer.Length );
                    i += buffer.Length;
                }
                return data;
            }
        }

        /// <summary>
        /// Discards any unread messages.
        /// </summary>
        [Published]
        public void Flush() {
            lock ( _buffersLock ) {
                _buffers.Clear();
            }
        }

        /// <summary>
        /// Reconfigures the client with new properties.
        /// </summary>
        /// <param name="newProperties">A set of properties.</param>
        [Published]
        public void Reconfigure( Dictionary<string, object> newProperties ) {
            if ( newProperties == null ) {
                throw new ArgumentNullException( "newProperties" );
            }

            // Parameters are validated before disconnecting, so invalid input leaves the current
            // connection untouched.
            ValidateParameters( GetType(), newProperties );

            Disconnect();
            SetProperties( newProperties );
            Connect();
        }

        #region Communication Methods

        /// <summary>
        /// Sends a message using the default encoding.
        /// </summary>
        /// <param name="message">The message to be sent.</param>
        /// <returns><c>true</c> if the send was successful; otherwise, <c>false</c>.</returns>
        [Published]
        public bool Send( string message ) {
            return SendText( message, Encoding.UTF8 );
        }

        /// <summary>
        /// Sends raw data.
        /// </summary>
        /// <param name="data">The data to send.</param>
        /// <returns><c>true</c> if the send was successful; otherwise, <c>false</c>.</returns>
        public bool SendData( byte[] data ) {
            try {
                // The send buffer is resized to the message length so the whole message fits in
                // one call. A zero-length message sets it to 0.
                _tcpClient.Client.SendBufferSize = data.Length;
                _tcpClient.Client.Send( data );
                _logger.Trace( "{0}.Send - [{1}]", this, BitConverter.ToString( data ) );
                return true;
            } catch ( Exception ex ) {
                _logger.WarnException( "TcpClientDevice.SendData - Exception", ex );
                DestroyConnection();
            }
            return false;
        }

        /// <summary>
        /// Sends a specific string message after encoding it.
        /// </summary>
        /// <param name="text">The message to send after encoding it.</param>
        /// <param name="encoding">The encoding to use.</param>
        /// <returns><c>true</c> if the send was successful; otherwise, <c>false</c>.</returns>
        public bool SendText( string text, Encoding encoding ) {
            try {
                var buffer = encoding.GetBytes( text );
                _tcpClient.Client.SendBufferSize = buffer.Length;
                _tcpClient.Client.Send( buffer );
                _logger.Trace( "{0}.Send - [{1}]", this, text );
                return true;
            } catch ( Exception ex ) {
                _logger.WarnException( "TcpClientDevice.SendText - Exception", ex );
                DestroyConnection();
            }
            return false;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString() {
            return string.Format( "{0}:{1}", RemoteAddress, Port );
        }

        /// <summary>
        /// Indicates whether this device is designed to be always on and will automatically reconnect when a connection fails.
        /// </summary>
        /// <returns><c>true</c> if this device should automatically recconnect when communication is lost.</returns>
        public override bool CanReconnect() {
            return true;
        }

        /// <summary>
        /// Called when data is received on some connection.
        /// </summary>
        /// <param name="e">A set of event arguments.</param>
        protected void OnDataReceived( EventArgs e ) {
            var handler = DataReceived;
            if ( handler != null ) {
                handler( this, e );
            }
        }

        /// <summary>
        /// Called when data is received.
        /// </summary>
        /// <param name="data">The text that was received.</param>
        /// <param name="tcpClientDevice">This TCP client device.</param>
        protected virtual void OnDataReceived( string data, TcpClientDevice tcpClientDevice ) {
            _logger.Trace( "TcpClientDevice ({0}) Data Received: [{1}]", tcpClientDevice, data );
        }

        /// <summary>
        /// Gets a value that uniquely identifies this client.
        /// </summary>
        /// <returns>A string.</returns>
        protected override string GetUID() {
            return string.Format( "{0}:{1}:{2}", RemoteAddress, Port, _id );
        }

        /// <summary>
        /// Checks whether the device is currently connected without potentially blocking.
        /// </summary>
        /// <returns>A boolean value.</returns>
        protected override bool InternalCheck() {
            return _isConnected;
        }

        /// <summary>
        /// Creates the connection if the device is currently disconnected.
        /// </summary>
        protected override void InternalConnect() {
            ResetConnection();

            base.InternalConnect();
        }

        /// <summary>
        /// Disconnects the device if it is currently connected.
        /// </summary>
        protected override void InternalDisconnect() {
            DestroyConnection();
            base.InternalDisconnect();
        }

        /// <summary>
        /// Checks whether the device is currently connected.
        /// </summary>
        /// <returns>A boolean value.</returns>
        protected override bool InternalIsConnected() {
            return _isConnected;
        }

        /// <summary>
        /// Gets a list of all published event types.
        /// </summary>
        /// <returns>An array of method name strings.</returns>
        protected override IEvent[] GetEventTypes() {
            return new IEvent[] { new GeneralEvent( "DataReceived" ) };
        }

        /// <summary>
        /// Gets a list of all points (inputs, outputs) exposed by this device.
        /// </summary>
        /// <returns>An array of scriptable points.</returns>
        protected override ScriptablePoint[] GetScriptPoints() {
            var scriptSend = new ScriptablePoint( "Send", "String Send", "Functions to transmit data using TCP." );
            scriptSend.Arguments = new ArgumentDescriptor[]
            {
                    new ArgumentDescriptor( "message", typeof(string) )
            };
            return new[]
                       {
                               scriptSend
                       };
        }

        #endregion

        /// <summary>
        /// Allocates the queue and buffer.
        /// </summary>
        private void ResetBuffers() {
            _buffers = new Queue<byte[]>();
            _data = new byte[BufferSize];
        }

        /// <summary>
        /// Creates a new <see cref="TcpClient"/> instance and connects it to a <see cref="TcpListener"/>.
        /// </summary>
        private void ResetConnection() {
            // Any previous connection is torn down first, which also runs the Disconnected script
            // if it was connected.
            if ( _tcpClient != null ) {
                DestroyConnection();
            }

            _tcpClient = new TcpClient {
                ReceiveBufferSize = BufferSize
            };
            _tcpClient.ExclusiveAddressUse = false;
            _tcpClient.NoDelay = true;

            var sw = Stopwatch.StartNew();
            // Connect blocks until the connection succeeds or throws. A thrown exception leaves
            // _isConnected false and propagates to the caller.
            _tcpClient.Connect( RemoteAddress, Port );
            sw.Stop();

            if ( !_tcpClient.Connected ) {
                return;
            }

            // Receiving is started before the device is marked connected and the Connected script
            // runs, so data that arrives during the script is not missed.
            _tcpClient.Client.BeginReceive( _data, 0, _data.Length, SocketFlags.None, ReceiveCallback, _tcpClient );
            _isConnected = true;

            NotifyConnected();

            _logger.Debug( "{0} - Connected {1}ms.", _tcpClient.Client.RemoteEndPoint, sw.ElapsedMilliseconds );

            RunScript( "Connected" );
        }

        /// <summary>
        /// Attempts to release unmanaged resources.
        /// </summary>
        private void DestroyConnection() {
            // When there is no live connection, the client is closed and the state is cleared.
            // NotifyDisconnected still runs, but the Disconnected script does not.
            if ( _tcpClient == null || _tcpClient.Client == null || !_tcpClient.Connected ) {
                _isConnected = false;
                if ( _tcpClient != null ) {
                    _tcpClient.Close();
                }
                _tcpClient = null;
                NotifyDisconnected();
                return;
            }

            // The endpoint is captured before Close, because it is not readable after the socket
            // is closed. It is used only for the log line.
            EndPoint endPoint = _tcpClient.Client.RemoteEndPoint;
            // Shutdown stops both directions before the disconnect, so a pending receive completes
            // and its callback can run.
            _tcpClient.Client.Shutdown( SocketShutdown.Both );

            var sw = Stopwatch.StartNew();
            if ( _tcpClient.Connected ) {
                _tcpClient.Client.Disconnect( false );
            }
            _tcpClient.Close();
            sw.Stop();
            _isConnected = false;

            NotifyDisconnected();

            _logger.Debug( "{0} - Disconnected {1}ms.", endPoint, sw.ElapsedMilliseconds );

            _tcpClient = null;
            // The script runs after _tcpClient is cleared, so any send from the script returns
            // false.
            RunScript( "Disconnected" );
        }

        /// <summary>
        /// Received asynchronously whenever a socket operation completes.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> instance, which refers to a socket operation.</param>
        private void ReceiveCallback( IAsyncResult asyncResult ) {
            // The client is passed as the async state, so a callback from a replaced connection
            // acts on its own TcpClient and not on _tcpClient.
            var tcpClient = asyncResult.AsyncState as TcpClient;
            if ( tcpClient == null || tcpClient.Client == null ) {
                return;
            }
            try {
                var count = tcpClient.Client.EndReceive( asyncResult );
                // Fix Issue #270: When the server is closed, we will receive 0 data without any exceptions.
                if ( count == 0 ) {
                    // A count of zero means the remote side closed the connection gracefully. No
                    // receive is posted again, so this client stops reading here.
                    tcpClient.Close();
                    if ( tcpClient == _tcpClient ) {
                        DestroyConnection();
                    }
                    return;
                }

                // Add the newly received data to the buffers.
                lock ( _buffersLock ) {
                    if ( _buffers.Count >= NumberOfBuffers ) {
                        _logger.Error( string.Format( "{0} - The buffer queue is full; the received data is not buffered.", Name ) );
                    } else if ( count <= BufferSize ) {
                        // The received bytes are copied out before _data is replaced below, so the
                        // queued array stays unchanged when later receives write into the new buffer.
                        // The queue holds at most NumberOfBuffers entries; if it is full, the data is
                        // dropped from the queue but still raised as text and events.
                        _buffers.Enqueue( _data.Take( count ).ToArray() );
                    } else {
                        // BeginReceive is given _data.Length, which is BufferSize when the buffer was
                        // made, so count is normally no larger. This branch only runs if BufferSize
                        // changed after the receive started.
                        _buffers.Enqueue( _data.Take( BufferSize ).ToArray() );
                        _logger.Error( string.Format( "{0} - The received data exceeds the buffer size and was truncated.", Name ) );
                    }
                }

                // The text is decoded from the full count, even when the queued copy was truncated
                // or not queued at all. A multi-byte UTF-8 character split across two receives
                // decodes as replacement characters on both sides.
                var text = TextEncoder.GetString( _data, 0, count );
                // A fresh array is allocated for each receive so that the next BeginReceive does
                // not overwrite bytes that are still being decoded or copied. The callback uses
                // the field, not the array it was started with.
                _data = new byte[BufferSize];

                // Handle further received data.
                tcpClient.Client.BeginReceive( _data, 0, _data.Length, SocketFlags.None, ReceiveCallback, tcpClient );

                OnDataReceived( EventArgs.Empty );
                OnDataReceived( text, this );
                RunScript( "DataReceived", text );
                TriggerEvent( new GeneralEvent( "DataReceived" ) );
            } catch ( SocketException exception ) {
                // Only socket errors are caught here. Exceptions from handlers or scripts
                // propagate out of the callback thread.
                _logger.ErrorException( base.Handle.Name + " - Socket exception: " + exception.Message, exception );
                tcpClient.Close();
                if ( tcpClient == _tcpClient ) {
                    DestroyConnection();
                }
            }
        }
    }
}
