using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Devices;
using Cognex.Designer.Scripting;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Cognex.Designer.VisionPro.Devices
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// This abstract class is the basis for all of the default communication options. It provides basic send and
    /// receive functionality that derived classes are built on top of.
    /// </summary>
    public abstract class CommunicationDeviceBase : ScriptableDevice, Cognex.Designer.Communications.Internal.ICommunicationDevice
    {
        #region Fields

        /// <summary>   The default size (in bytes) of the buffer to hold incoming data. </summary>
        public const int DefaultBufferSize = 8192;
        /// <summary>
        /// Guarded by _locker; lockerAccess guards the stream instead.
        /// </summary>
        private readonly Queue<byte[]> _buffer = new Queue<byte[]>();
        private readonly IEvent DataReceivedEvent = new GeneralEvent("20282");

        private readonly ILogger Logger = LogManager.GetLogger(typeof(CommunicationDeviceBase));

        private Encoding encoding = Encoding.UTF8;
        private int bufferSize = DefaultBufferSize;
        private int numberOfBuffers = 10;
        private StartEndFramePacketSplitter packetSplitter = new StartEndFramePacketSplitter { Encoding = Encoding.UTF8 };
        private bool canQueueNonTrigger = true;

        private System.IO.Stream stream;

        private EventHandler DataReceivedCore;

        private readonly ScriptablePoint _dataReceivedRawPoint = new ScriptablePoint("20420", "20458",
                Resources.ScriptCalledWheneverRawDataIsReceived,
                new[]
                {
                    new ArgumentDescriptor("20378", typeof(string)),
                    new ArgumentDescriptor("20390", typeof(byte[]))
                },
                null, false);

        private readonly ScriptablePoint _dataReceivedPoint = new ScriptablePoint("20310", "20342",
                Resources.ScriptCalledWheneverDataIsReceived,
                new[]
                {
                    new ArgumentDescriptor("20378", typeof(string)),
                    new ArgumentDescriptor("20390", typeof(byte[]))
                },
                null, false);

        private readonly object _locker = new object();
        private readonly object lockerAccess = new object();

        #endregion Fields

        #region Constructors

        /// <summary>   Initializes a new instance of the <see cref="CommunicationDeviceBase"/> class. </summary>
        protected CommunicationDeviceBase()
        {
            // Queued data is cleared on every change of Enabled, both enabling and disabling.
            EnabledChanged += HandleEnable;
        }

        #endregion Constructors

        #region Events

        /// <summary>   Event queue for all listeners interested in DataReceived events. </summary>
        public event EventHandler DataReceived
        {
            add
            {
                var eventHandler = DataReceivedCore;
                EventHandler eventHandler1;
                do
                {
                    eventHandler1 = eventHandler;
                    EventHandler eventHandler2 = (EventHandler)Delegate.Combine(eventHandler1, value);

                    // Delegates are immutable, so Combine builds a new list; CompareExchange
                    // installs it only if no other thread replaced the field since it was read,
                    // and the loop retries otherwise, making subscription thread-safe without a
                    // lock.
                    eventHandler = Interlocked.CompareExchange(ref DataReceivedCore, eventHandler2, eventHandler1);
                } while (eventHandler != eventHandler1);
            }

            remove
            {
                var eventHandler = DataReceivedCore;
                EventHandler eventHandler1;
                do
                {
                    eventHandler1 = eventHandler;
                    EventHandler eventHandler2 = (EventHandler)Delegate.Remove(eventHandler1, value);

                    // Same lock-free retry as in add, using Remove; removing a handler that is not
                    // subscribed leaves the list unchanged.
                    eventHandler = Interlocked.CompareExchange(ref DataReceivedCore, eventHandler2, eventHandler1);
                } while (eventHandler != eventHandler1);
            }
        }

        #endregion Events

        #region Properties

        /// <summary>   Gets or sets the size of the buffer (in bytes) to be used when reading from the stream. </summary>
        /// <value> The size of the buffer. </value>
        [Saved]
        public int BufferSize
        {
            get
            {
                return bufferSize;
            }
            set
            {
                if (bufferSize == value) { return; }
                bufferSize = value;
                // Changing the buffer size discards everything already queued.
                ResetBuffers();
                OnPropertyChanged("4192");
            }
        }

        /// <summary>   Gets or sets the IANA assigned character set to be used when translating text. </summary>
        /// <value>
        /// The code page, an int based off of the IANA assigned character set. 
        /// </value>
        [Saved]
        public int CodePage
        {
            get
            {
                return encoding.CodePage;
            }
            set
            {
                // Encoding.GetEncoding throws for an unsupported code page, and the current
                // encoding is then kept.
                Encoding = Encoding.GetEncoding(value);
            }
        }

        /// <summary>   Gets or sets the character encoding to be used with the stream. </summary>
        /// <value> The character encoding. </value>
        public Encoding Encoding
        {
            get
            {
                return encoding;
            }
            set
            {
                // SetBackingField returns false when the value is unchanged; otherwise the
                // splitter's encoding is kept in step with the device's.
                if (!SetBackingField(ref encoding, value, "5460")) { return; }
                PacketSplitter.Encoding = value;
                OnPropertyChanged("20502");
            }
        }

        /// <summary>   Gets a value indicating whether this device has buffered data. </summary>
        /// <value> true if this device has buffered data, false if it does not. </value>
        public bool HasBufferedData
        {
            get 
            {
                lock (_locker)
                {
                    return _buffer.Count > 0;
                }
            }
        }

        /// <summary>   Gets or sets the numbers of full buffers to keep store before raising events or running scripts. </summary>
        /// <value> The numbers of buffers. </value>
        [Saved]
        public int NumberOfBuffers
        {
            get
            {
                return numberOfBuffers;
            }
            set
            {
                if (numberOfBuffers == value) { return; }
                numberOfBuffers = value;
                // Changing the queue limit discards everything already queued.
                ResetBuffers();
                OnPropertyChanged("6248");
            }
        }

        /// <summary>   Gets or sets the packet splitter. </summary>
        /// <value> The packet splitter. </value>
        [Saved]
        public StartEndFramePacketSplitter PacketSplitter
        {
            get
            {
                return packetSplitter;
            }
            set
            {
                if (packetSplitter == value) { return; }
                packetSplitter = value;
                OnPropertyChanged("6306");
            }
        }

        /// <summary>   Raw version of scriptable point that will be triggered when data is available on the device to read in. </summary>
        /// <value> The data received raw script point. </value>
        protected ScriptablePoint DataReceivedRawScriptPoint
        {
            get
            {
                return _dataReceivedRawPoint;
            }
        }

        /// <summary>   Scriptable point that will be triggered when data is available on the device to read in. </summary>
        /// <value> The data received script point. </value>
        protected ScriptablePoint DataReceivedScriptPoint
        {
            get
            {
                return _dataReceivedPoint;
            }
        }

        /// <summary>   An object used to lock access to the stream. </summary>
        /// <value> The lock for stream access. </value>
        protected object LockForStreamAccess
        {
            get
            {
                return lockerAccess;
            }
        }

        /// <summary>   Gets or sets the stream used to send and receive data. </summary>
        /// <value> The stream. </value>
        protected System.IO.Stream Stream
        {
            get
            {
                return stream;
            }
            set
            {
                // Uses the same lock as the write paths, so the stream is not swapped in the
                // middle of a write.
                lock (LockForStreamAccess)
                {
                    stream = value;
                }
            }
        }

        #endregion Properties

        #region Methods

        #region Public Methods

        /// <summary>   Reads all data from all queued buffers. </summary>
        /// <returns>   A byte array that contains all of the data. </returns>
        public byte[] ReadAllData()
        {
            List<byte[]> tempList = new List<byte[]>();
            lock (_locker)
            {
                // HasBufferedData takes _locker again; Monitor locks are re-entrant on the same
                // thread, so this does not block.
                while (HasBufferedData)
                {
                    byte[] array = _buffer.Dequeue();
                    tempList.Add(array);
                }
            }

            // Concatenation happens outside the lock so other threads can queue data meanwhile; an
            // empty queue gives a zero-length array.
            var toDequeue = new byte[tempList.Sum(p => p.Length)];

            int offset = 0;
            foreach (var t in tempList)
            {
                Buffer.BlockCopy(t, 0, toDequeue, offset, t.Length);
                offset += t.Length;
            }

            return toDequeue;
        }

        /// <summary>
        /// Reads the oldest buffer of data from the queue.
        /// </summary>
        /// <returns>A byte array for the next buffer of data.</returns>
        public byte[] ReadOldestBuffer()
        {
            lock (_locker)
            {
                // Returns a zero-length array, never null, when nothing is queued.
                return HasBufferedData ? _buffer.Dequeue() : new byte[0];
            }
        }

        /// <summary>
        /// Reconfigures the set of properties on the communication object and reconnects it to the device.
        /// </summary>
        /// <param name="newProperties">The properties to set on the communication object.</param>
        /// <exception cref="System.ArgumentNullException">Occurs when parameter <paramref name="newProperties"/> is null.</exception>
        [Published]
        public void Reconfigure(Dictionary<string, object> newProperties)
        {
            if (newProperties == null)
                throw new ArgumentNullException("20522");

            // Validation runs before the connection is touched.
            ValidateParameters(GetType(), newProperties);

            // Disconnect, property update and Connect run under one lock so other connection
            // operations cannot interleave with the reconfiguration.
            lock (DeviceConnectionLock)
            {
                Disconnect();

                SetProperties(newProperties);

                Connect();
            }
        }

        /// <summary>
        /// Sends text over the connection of the device using the current encoding.
        /// </summary>
        /// <param name="message">The text message to be sent over the connection.</param>
        [Published]
        public void Send(string message)
        {
            // The bool result of SendData is discarded; a failed send shows only in the log.
            SendData(Encoding.GetBytes(message));
        }

        /// <summary>   Sends data. </summary>
        /// <exception cref="NullReferenceException">           Thrown when the device is in an invalid state. </exception>
        /// <param name="data"> The data to be sent. </param>
        /// <returns>   <see langword="true"/> if the send was successful, <see langword="false"/> if it fails.  </returns>
        [Published]
        public bool SendData(byte[] data)
        {
            // Every exception, including the one for a missing stream, is caught and logged, and
            // the method returns false.
            try
            {
                lock (LockForStreamAccess)
                {
                    if (Stream == null)
                    {
                        throw new NullReferenceException(Name + 17514 + Resources.CommunicationStreamClosed);
                    }

                    // Read once into a local so the null check and the framing flag come from the
                    // same splitter.
                    StartEndFramePacketSplitter packetSplitter = PacketSplitter;

                    // Outgoing data is framed only when a splitter exists and asks for it;
                    // otherwise the bytes go out as given.
                    if ((packetSplitter != null ? packetSplitter.ShouldFrameOutgoingPacket : false))
                    {
                        byte[] framedData = (byte[])PacketSplitter.FramePacket(data);
                        Stream.Write(framedData, 0, framedData.Length);
                    }
                    else
                        Stream.Write(data, 0, data.Length);
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.WarnException("20552", ex);
                return false;
            }
        }

        /// <summary>
        /// Sends text over the connection of the device using the specified encoding.
        /// </summary>
        /// <param name="message">The text message to be sent over the connection.</param>
        /// <param name="encoding">The encoding used pack up the data into bytes.</param>
        /// <returns><see langword="true"/> if the send was successful, <see langword="false"/> if it fails. </returns>
        public bool SendText(string message, Encoding encoding)
        {
            return SendData(encoding.GetBytes(message));
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>   Adds to buffer and raise data received event. </summary>
        /// <param name="bytes">    The buffer to process. </param>
        protected void AddToBufferAndRaiseDataReceived(byte[] bytes)
        {
            // A disabled device drops incoming data: nothing is queued, no script runs and no
            // event fires.
            if (!Enabled)
            {
                return;
            }

            // Chunks larger than BufferSize are split. For example, with BufferSize 8192, a
            // 20000-byte chunk becomes 8192, 8192 and 3616 bytes, and each piece is queued and
            // runs the script and event on its own.
            if (bytes.Length > bufferSize)
            {
                int hungry = 0;

                while (hungry < bytes.Length)
                {
                    byte[] leftOvers = new byte[Math.Min(BufferSize, bytes.Length - hungry)];
                    System.Buffer.BlockCopy(bytes, hungry, leftOvers, 0, leftOvers.Length);

                    hungry += leftOvers.Length;

                    // Each piece is at most BufferSize, so this recursive call never splits again.
                    AddToBufferAndRaiseDataReceived(leftOvers);
                }

                return;
            }

            // The result of AddToBuffer is not checked, so the script and event still run when the
            // queue is full and the bytes are dropped.
            AddToBuffer(bytes);
            RunScript(DataReceivedScriptPoint.Id, new object[]
            {
                Encoding.GetString(bytes),
                bytes
            });
            OnDataReceived();
        }

        /// <summary>   Gets the bytes from the stream storing them in a byte array. </summary>
        /// <exception cref="NullReferenceException">   Thrown when anything in the data chain is broken. </exception>
        /// <param name="dataAvailable">    Amount to read. </param>
        /// <returns>   A byte[] containing the data. </returns>
        protected virtual byte[] GetDataFromStream(int dataAvailable)
        {
            if (Stream == null)
            {
                throw new NullReferenceException(Name + 17514 + Resources.CommunicationStreamClosed);
            }

            byte[] toReturn;

            try
            {
                var buffer = new byte[dataAvailable];
                // Read may return fewer bytes than requested; zero gives an empty array.
                int bytesRead = Stream.Read(buffer, 0, buffer.Length);
                if (bytesRead == 0)
                {
                    toReturn = Array.Empty<byte>();
                }
                else
                {
                    // A full read reuses the buffer; a short read is trimmed to bytesRead.
                    byte[] toDequeue = (bytesRead == buffer.Length) ? buffer : new byte[bytesRead];
                    Buffer.BlockCopy(buffer, 0, toDequeue, 0, bytesRead);

                    toReturn = toDequeue;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex.Message, ex);

                // A read failure disconnects the device before the exception is rethrown.
                Disconnect();
                throw;
            }

            return toReturn;
        }

        /// <summary>
        /// Retrieves a collection of event types for this class.
        /// </summary>
        /// <returns>The collection of event types.</returns>
        protected override IEvent[] GetEventTypes()
        {
            return new IEvent[]
            {
                DataReceivedEvent
            };
        }

        /// <summary>   Called whenever data is received on this device's stream. </summary>
        protected virtual void OnDataReceived()
        {
            // The designer event fires before the .NET DataReceived handlers.
            TriggerEvent(DataReceivedEvent);

            // Copied to a local so a concurrent unsubscribe cannot null the field between the
            // check and the call.
            EventHandler eventHandler = DataReceivedCore;
            if (eventHandler == null) { return; }

            eventHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads data from the stream and pushes it into the buffer.
        /// </summary>
        /// <param name="dataAvailable"> The data available. </param>
        /// <returns>   A byte[] containing the buffer. </returns>
        /// <exception cref="NullReferenceException">   Thrown when a null reference exception error condition occurs. </exception>
        protected virtual byte[] ReadData(int dataAvailable)
        {
            if (Stream == null)
            {
                throw new NullReferenceException(Name + 17514 + Resources.CommunicationStreamClosed);
            }

            try
            {
                var readData = GetDataFromStream(dataAvailable);

                // Decoding for the trace is done only when trace logging is on.
                if (Logger.IsTraceEnabled)
                {
                    var packetData = Encoding.GetString(readData);
                    Logger.Trace(ToString() + 20596 + packetData);
                }

                if (PacketSplitter != null)
                {
                    // The raw script sees the whole read before it is split into packets.
                    RunScript(DataReceivedRawScriptPoint.Id, new object[]
                    {
                        Encoding.GetString(readData),
                        readData
                    });

                    var framedPackets = PacketSplitter.SplitPacket(readData);
                    foreach (var framedPacket in framedPackets)
                    {
                        // Each packet goes through the same BufferSize chunking, queueing, script
                        // and event.
                        AddToBufferAndRaiseDataReceived(framedPacket);
                    }
                }
                else
                {
                    AddToBufferAndRaiseDataReceived(readData);
                }
                // Returns the unsplit bytes as read, not the packets.
                return readData;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Resets the buffer to empty state.
        /// </summary>
        protected void ResetBuffers()
        {
            lock (_locker)
            {
                _buffer.Clear();
            }
        }

        /// <summary>   Sends the provided bytes over the connection. </summary>
        /// <param name="data"> The byte array to be sent. </param>
        protected virtual void SendBytes(byte[] data)
        {
            // Writes the bytes as given, without framing, and throws instead of returning false
            // when there is no stream.
            lock (LockForStreamAccess)
            {
                if (this.Stream == null)
                {
                    throw new System.NullReferenceException(base.Name + 17514 + Resources.CommunicationStreamClosed);
                }
                this.Stream.Write(data, 0, data.Length);
            }
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>   Adds data to the buffer. If the buffer threshold has already been met the data is dropped and a warning is logged once until data can be queued again. </summary>
        /// <param name="b">    The byte array containing data. </param>
        /// <returns>   true if it succeeds, false if it fails. </returns>
        private bool AddToBuffer(byte[] b)
        {
            var result = false;

            var lockTaken = false;
            try
            {
                // lockTaken tells the finally block whether the lock was acquired, so Exit is
                // called only for a held lock.
                Monitor.Enter(_locker, ref lockTaken);

                // The queue holds at most numberOfBuffers entries; when full, the new data is
                // dropped and the older entries stay.
                if (_buffer.Count < numberOfBuffers)
                {
                    _buffer.Enqueue(b);
                    // Re-arms the full-queue warning so it is logged once per overflow episode,
                    // not once per dropped chunk.
                    if (!canQueueNonTrigger) { canQueueNonTrigger = true; }
                    result = true;
                }
                else
                {
                    if (canQueueNonTrigger)
                    {
                        Logger.Warn(string.Concat(Name + 17514 + Resources.MoreMessagesThanQueueAllows));
                        canQueueNonTrigger = false;
                    }
                   
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_locker);
                }
            }

            return result;
        }

        /// <summary>   Clears all of the buffers when the enabled state changes. </summary>
        private void HandleEnable(object sender, EventArgs e)
        {
            ResetBuffers();
        }

        #endregion Private Methods

        #endregion Methods
    }
}
