using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Devices;
using Cognex.Designer.Scripting;
using Cognex.Designer.VisionPro.Properties;

namespace Cognex.Designer.VisionPro.Devices
{
    /// <summary>
    /// Base for devices that read framed packets from a byte stream into a bounded queue, raise
    /// events and run scripts on arrival, and write text or framed data back.
    /// </summary>
    public abstract class CommunicationDeviceBase : ScriptableDevice, ICommunicationDevice
    {
        public const int DefaultBufferSize = 8192;
        private readonly Queue<byte[]> _buffer;
        private readonly IEvent _dataReceived;
        private readonly ILogger _logger;
        private int _bufferSize;
        private Encoding _encoding;
        private int _numberOfBuffers;
        private StartEndFramePacketSplitter _packetSplitter;
        private bool _trimMessages;
        private Stream _stream;
        private EventHandler _eventhandler;
        private readonly ScriptablePoint _dataReceivedRawScriptPoint;
        private readonly ScriptablePoint _dataReceivedScriptPoint;
        private readonly object _streamLock;
        private readonly object _queueLock;

        protected CommunicationDeviceBase()
        {
            _logger = LogManager.GetLogger(typeof(CommunicationDeviceBase));
            _encoding = Encoding.UTF8;
            _trimMessages = true;
            // The field already holds UTF8, so this setter call returns early. PacketSplitter is
            // still null at this point, so the order matters.
            Encoding = Encoding.UTF8;
            // The splitter is created after the encoding so that both start with the same one.
            PacketSplitter = new StartEndFramePacketSplitter {Encoding = Encoding};
            _bufferSize = DefaultBufferSize;
            _numberOfBuffers = 10;
            _buffer = new Queue<byte[]>();
            _dataReceived = new GeneralEvent(nameof(DataReceived));
            
            _dataReceivedScriptPoint = new ScriptablePoint(
                "DataReceived",
                "Data Received",
                Resources.ScriptCalledWheneverDataIsReceived,
                new[]
                {
                    new ArgumentDescriptor(nameof(DataReceived), typeof(string)),
                    new ArgumentDescriptor("Data", typeof(byte[]))
                });
             
            _dataReceivedRawScriptPoint = new ScriptablePoint(
                "DataReceivedRaw",
                "Data Received Raw",
                Resources.ScriptCalledWheneverRawDataIsReceived,
                new[]
                {
                    new ArgumentDescriptor(nameof(DataReceived), typeof(string)),
                    new ArgumentDescriptor("Data", typeof(byte[]))
                });

            _streamLock = new object();
            _queueLock = new object();
            EnabledChanged += OnEnabledChanged;
        }
        
        public event EventHandler DataReceived
        {
            add
            {
                // Lock-free subscribe: retry until no other thread replaced the delegate between
                // the read and the swap, so a concurrent add or remove is never lost.
                EventHandler oldHandler, originalHandler;
                do
                {
                    oldHandler = _eventhandler;
                    EventHandler newHandler = (EventHandler) Delegate.Combine(oldHandler, value);
                    originalHandler = Interlocked.CompareExchange(ref _eventhandler, newHandler, oldHandler);
                } while (originalHandler != oldHandler);
            }

            remove
            {
                // The value returned by a failed CompareExchange seeds the next attempt, so the
                // loop does not reread the field.
                EventHandler originalHandler = _eventhandler;
                EventHandler oldHandler;
                EventHandler newHandler;
                do
                {
                    oldHandler = originalHandler;
                    newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                    originalHandler = Interlocked.CompareExchange(ref _eventhandler, newHandler, oldHandler);
                } while (originalHandler != oldHandler);
            }
        }
        
        [Saved]
        public int BufferSize
        {
            get { return _bufferSize; }
            set
            {
                if (_bufferSize == value)
                {
                    return;
                }
                _bufferSize = value;
                // Changing the size clears all queued data, even data smaller than the new size.
                ResetBuffers();
                OnPropertyChanged("BufferSize");
            }
        }

        /// <summary>
        ///     Code page of device Encoding
        /// </summary>
        [Saved]
        public int CodePage
        {
            get { return Encoding.CodePage; }
            set
            {
                // Throws for a code page that .NET does not know. The device encoding is left
                // unchanged in that case.
                Encoding = Encoding.GetEncoding(value);
            }
        }



        public Encoding Encoding
        {
            get { return _encoding; }
            set
            {
                // Setting the same encoding again does nothing, so the splitter is not touched and
                // no change notification is raised.
                if (!SetBackingField(ref _encoding, value))
                {
                    return;
                }
                // The splitter must decode with the same encoding as the device. PacketSplitter
                // must be non-null here or this throws.
                PacketSplitter.Encoding = value;
                OnPropertyChanged("Encoding");
            }
        }

        public bool HasBufferedData
        {
            get
            {
                lock (_queueLock)
                {
                    return _buffer.Count > 0;
                }
            }
        }

        [Saved]
        public int NumberOfBuffers
        {
            get { return _numberOfBuffers; }
            set
            {
                if (_numberOfBuffers == value)
                {
                    return;
                }
                _numberOfBuffers = value;
                // Changing the count clears the queue rather than trimming it to the new limit.
                ResetBuffers();
                OnPropertyChanged("NumberOfBuffers");
            }
        }

        [Saved]
        public StartEndFramePacketSplitter PacketSplitter
        {
            get { return _packetSplitter; }
            set
            {
                if (_packetSplitter == value)
                {
                    return;
                }
                _packetSplitter = value;
                OnPropertyChanged("PacketSplitter");
            }
        }

        /// <summary>
        /// Scriptable Point triggered when data is received.
        /// </summary>
        protected ScriptablePoint DataReceivedRawScriptPoint
        {
            get { return _dataReceivedRawScriptPoint; }
        }

        /// <summary>
        /// Scriptable Point triggered when data is received from the target.
        /// </summary>
        protected ScriptablePoint DataReceivedScriptPoint
        {
            get { return _dataReceivedScriptPoint; }
        }

        /// <summary>
        ///     Protected accessor for the stream lock object.
        /// </summary>
        protected object LockForStreamAccess => _streamLock;

        /// <summary>
        ///     Protected accessor for the communication stream.
        /// </summary>
        protected Stream Stream
        {
            get
            {
                return _stream;
            }

            set
            {
                lock (LockForStreamAccess)
                {
                    _stream = value;
                }
            }
        }

        /// <summary>
        ///     Reads all the buffered data out as a single contiguous byte buffer, emptying the buffer in
        ///     the process.
        /// </summary>
        /// <returns></returns>
        public byte[] ReadAllData()
        {

            var collection = new List<byte[]>();
            byte[] resultsHolder;


            // Use this lock so that data isn't added to the buffer while we drain out the contents
            lock (_queueLock)
            {
                // HasBufferedData takes _queueLock again. This works because Monitor locks are
                // reentrant on the same thread.
                while (HasBufferedData)
                {
                    collection.Add(_buffer.Dequeue());
                }
            }

            // An empty queue gives a zero-length array, not null.
            resultsHolder = new byte[collection.Sum(p => p.Length)];
            var offset = 0;

            foreach (var buffer in collection)
            {
                Buffer.BlockCopy(buffer, 0, resultsHolder, offset, buffer.Length);
                offset += buffer.Length;
            }

            return resultsHolder;
        }

        /// <summary>
        ///     Reads the oldest buffer out of the queue, removing it in the process.
        /// </summary>
        /// <remarks>
        ///     The maximum buffer size read is configured using the <see cref="BufferSize" /> setting.
        /// </remarks>
        /// <returns>
        ///     The requested data.
        /// </returns>
        public byte[] ReadOldestBuffer()
        {
            // Use this lock so that data isn't added to the buffer while we drain out the contents
            lock (_queueLock)
            {
                if (HasBufferedData)
                {
                    byte[] processedBuffer = _buffer.Dequeue();
                    return processedBuffer;
                }
                // An empty queue gives a zero-length array, so callers can test Length without a
                // null check.
                return new byte[0];
            }
        }

        /// <summary>
        ///     Closes this device and re-creates it with new properties.
        /// </summary>
        /// <exception cref="ArgumentNullException">The new configuration is <c>null</c>, and is required.</exception>
        /// <exception cref="ArgumentException">One or more of the properties in the new configuration is not valid.</exception>
        /// <param name="newProperties">
        ///     A <see cref="KeyValuePair{String, Object}" /> collection of property settings in a
        ///     Name/Value format.
        /// </param>
        [Published]
        public void Reconfigure(Dictionary<string, object> newProperties)
        {
            if (newProperties == null)
            {
                throw new ArgumentNullException("newProperties");
            }
            // Validate before disconnecting, so bad settings throw without dropping the
            // connection.
            ValidateParameters(GetType(), newProperties);

            // Disconnect, apply and reconnect happen under one lock, so no other connect or
            // disconnect can run in between.
            lock (DeviceConnectionLock)
            {
                Disconnect();
                SetProperties(newProperties);
                Connect();
            }
        }

        /// <summary>
        ///     Sends a string using the devices current <see cref="Encoding" />.
        /// </summary>
        /// <param name="message">The string to send.</param>
        [Published]
        public void Send(string message)
        {
            // Uses the device encoding. SendText lets the caller pick a different one.
            SendData(Encoding.GetBytes(message));
        }

        /// <summary>
        ///     Sends a packet of data, which is framed using the Packetsplitter.
        /// </summary>
        /// <param name="data">The data to send.</param>
        [Published]
        public bool SendData(byte[] data)
        {
            try
            {
                // The stream lock keeps a framed packet from interleaving with other writes and
                // keeps Stream from being swapped during the write.
                lock (LockForStreamAccess)
                {
                    // Send the data.
                    if (Stream == null)
                        throw new NullReferenceException(Name + Resources.FieldSeparator + Resources.CommunicationStreamClosed);

                    // Only frame it if the packet splitter say to frame it.
                    byte[] messageToSend;
                    if (PacketSplitter != null && PacketSplitter.ShouldFrameOutgoingPacket)
                    {
                        messageToSend = PacketSplitter.FramePacket(data);
                    }
                    else
                    {
                        messageToSend = data;
                    }

                    Stream.Write(messageToSend, 0, messageToSend.Length);
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.WarnException(Resources.SendDataFailed, e);
                return false;
            }
        }


        public bool SendText(string message, Encoding encoding)
        {
            // Throws before SendData is reached if encoding or message is null.
            return SendData(encoding.GetBytes(message));
        }
        
        /// <summary>
        /// Process the bytes and trigger the DataReceived event
        /// </summary>
        /// <param name="bytes"></param>
        protected void AddToBufferAndRaiseDataReceived(byte[] bytes)
        {
            // Data that arrives while the device is disabled is discarded without running scripts
            // or raising events.
            if (!Enabled)
            {
                return;
            }

            // Chunks of at most BufferSize bytes are queued whole. Larger input is cut into
            // BufferSize pieces and each piece goes through this method again, so every piece runs
            // the script and raises the event. For example, 20000 bytes with BufferSize 8192 gives
            // pieces of 8192, 8192 and 3616. If BufferSize is zero or negative, the loop never
            // advances.
            if (bytes.Length <= BufferSize)
            {
                // Script and event still run when the queue is full and the chunk is dropped, so
                // handlers can see data that ReadAllData will never return.
                AddBufferToQueue(bytes);

                RunScript(DataReceivedScriptPoint.Id, Encoding.GetString(bytes), bytes);
                OnDataReceived();
            }
            else
            {
                //if the number of bytes received exceeds the buffer size,
                //split them into multiple data packages to be put on the queue
                int bytesRemaining = 0;
                while (bytesRemaining < bytes.Length)
                {
                    // Each piece is a fresh copy, so pieces queued here never share memory with
                    // the caller's array.
                    byte[] receivedBytes = new byte[Math.Min(BufferSize, bytes.Length - bytesRemaining)];
                    Buffer.BlockCopy(bytes, bytesRemaining, receivedBytes, 0, receivedBytes.Length);
                    AddToBufferAndRaiseDataReceived(receivedBytes);
                    bytesRemaining += receivedBytes.Length;
                }
            }
        }

        /// <summary>
        ///     Reads any data from the device stream, returning the contents as a byte buffer.
        ///
        ///     Manages error handling automatically.
        /// </summary>
        /// <param name="dataAvailable"> The amount of data to read from the stream. </param>
        /// <returns> The data in the stream, as a byte buffer.  This can return an empty buffer if no data is available.</returns>
        protected virtual byte[] GetDataFromStream(int dataAvailable)
        {
            if (Stream == null)
                throw new NullReferenceException(Name + Resources.FieldSeparator + Resources.CommunicationStreamClosed);

            try
            {
                // Throws for a negative dataAvailable, and that exception also goes through the
                // catch.
                var data = new byte[dataAvailable];

                int bytesRead = Stream.Read(data, 0, data.Length);

                // If nothing was read from the stream, return an empty array.
                if (bytesRead == 0)
                {
                    // Zero bytes read usually means the remote end closed the stream. The caller
                    // gets an empty array, not an error.
                    return Array.Empty<byte>();
                }
                byte[] returnBytes;
                // If it was able to read all the bytes that were available, use data as is.
                if (bytesRead == data.Length)
                {
                    returnBytes = data;
                }
                else
                {
                    // Otherwise copy the bytes that were read into a new buffer and return that new buffer.
                    returnBytes = new byte[bytesRead];
                    Buffer.BlockCopy(data, 0, returnBytes, 0, bytesRead);
                }

                return returnBytes;
            }
            catch (Exception e)
            {
                _logger.ErrorException(e.Message, e);
                // Any read failure disconnects the device before the exception is rethrown to the
                // caller.
                Disconnect();
                throw;
            }
        }

        protected override IEvent[] GetEventTypes()
        {
            return new[] {_dataReceived};
        }

        protected virtual void OnDataReceived()
        {
            // The designer event fires before the .NET event, and both fire after the data is
            // already queued.
            TriggerEvent(_dataReceived);
            // Copy the handler to a local before the null check, so a concurrent unsubscribe
            // cannot leave a null delegate between the check and the call.
            var dataReceived = _eventhandler;
            if (dataReceived == null)
            {
                return;
            }

            dataReceived(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads data from the device stream.
        /// 
        /// Manages error handling automatically.
        /// 
        /// </summary>
        /// <param name="dataAvailable">The amount of data available to be read in bytes.</param>
        /// <returns>The data read, as a byte buffer.  This can return an empty buffer if nothing was actually available.</returns>
        protected virtual byte[] ReadData(int dataAvailable)
        {
            if (Stream == null) throw new NullReferenceException(Name + Resources.FieldSeparator + Resources.CommunicationStreamClosed);

            try
            {
                var processedBytes = GetDataFromStream(dataAvailable);

                if (_logger.IsTraceEnabled)
                {
                    var stringMessage = Encoding.GetString(processedBytes);
                    _logger.Trace(ToString() + " Traffic: " + stringMessage);
                }

                if (PacketSplitter != null)
                {
                    // The raw script sees the unsplit bytes once per read, before any packet is
                    // queued. The per-packet script only runs after splitting.
                    RunScript(DataReceivedRawScriptPoint.Id, Encoding.GetString(processedBytes), processedBytes);

                    // The splitter decides how many packets come out. None, one or several can be
                    // queued per read.
                    foreach (byte[] packet in PacketSplitter.SplitPacket(processedBytes))
                    {
                        AddToBufferAndRaiseDataReceived(packet);
                    }
                }
                else
                {
                    AddToBufferAndRaiseDataReceived(processedBytes);
                }
                return processedBytes;
            }
            catch (Exception e)
            {
                _logger.ErrorException(e.Message, e);
                throw;
            }
        }

        /// <summary>
        ///     Resets all buffers.
        /// </summary>
        protected void ResetBuffers()
        {
            lock (_queueLock)
            {
                _buffer.Clear();
            }
        }

        /// <summary>
        ///     Send the message in the byte buffer to the device
        /// </summary>
        /// <param name="data"> Buffer of data to be sent to the device. </param>
        protected virtual void SendBytes(byte[] data)
        {
            // Frames are never added here, unlike in SendData, and failures throw instead of
            // returning false.
            lock (_streamLock)
            {
                if (Stream == null)
                    throw new NullReferenceException(Name + Resources.FieldSeparator + Resources.CommunicationStreamClosed);

                Stream.Write(data, 0, data.Length);
            }
        }


        /// <summary>
        /// Private routine to add data into the end the message queue.
        /// </summary>
        /// <remarks>
        /// If the queue already holds <see cref="NumberOfBuffers" /> buffers, the data is dropped and a warning is logged.
        /// </remarks>
        /// <param name="b">Data to add to the message queue.</param>
        /// <returns>True if the data was accepted as a message, or false if we dropped this message.</returns>
        private bool AddBufferToQueue(byte[] b)
        {
            lock (_queueLock)
            {
                // When the queue is full, new data is dropped and the oldest entries are kept. The
                // warning is logged only once per device instance, because _trimMessages is never
                // set back to true.
                if (_buffer.Count >= NumberOfBuffers)
                {
                    if (_trimMessages)
                    {
                        _logger.Warn(Name + Resources.FieldSeparator + Resources.MoreMessagesThanQueueAllows);
                        _trimMessages = false;
                    }
                    return false;
                }

                _buffer.Enqueue(b);
                return true;
            }
        }

        private void OnEnabledChanged(object sender, EventArgs e)
        {
            // Enabling or disabling the device throws away everything still queued.
            ResetBuffers();
        }

    }
}
