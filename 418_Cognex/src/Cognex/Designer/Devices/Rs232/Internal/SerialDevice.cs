/*
 * Wraps a SerialPort as a scriptable communication device whose saved properties pass straight
 * through to the port's settings. Incoming bytes are read in the port's DataReceived handler and
 * stored as one chunk per callback in a queue. The queue's length is limited by NumberOfBuffers
 * and each chunk's size by BufferSize, and a lock guards every change to it. After storing, the
 * handler announces the data through a .NET event, an overridable hook, a script point and a
 * general device event. Callers drain the queue with ReadOldestBuffer or ReadAllData, or empty it
 * with Flush. Reconfigure changes settings by disconnecting, applying the new properties and then
 * connecting again.
 */
namespace Cognex.Designer.Devices.Rs232.Internal
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.Devices.Internal;
    using Cognex.Designer.Scripting;

    /// <summary>
    /// The defaults given here for BufferSize and NumberOfBuffers are the same as the field
    /// initializers below.
    /// </summary>
    [Category(Category)]
    [DisplayName(DeviceType)]
    [TypeName("SerialDevice")]
    [Parameter(1, "Port", "COM Port", typeof(string), "COM1")]
    [Parameter(2, "BaudRate", "Baud Rate", typeof(int), 19200)]
    [Parameter(3, "Parity", "Parity", typeof(global::System.IO.Ports.Parity), global::System.IO.Ports.Parity.None)]
    [Parameter(3.1f, "DataBits", "Data Bits", typeof(int), 8)]
    [Parameter(3.2f, "StopBits", "Stop Bits", typeof(global::System.IO.Ports.StopBits), global::System.IO.Ports.StopBits.One)]
    [Parameter(3.25f, "DtrEnable", "DTR Enabled", typeof(bool), false)]
    [Parameter(3.3f, "BufferSize", "Buffer Size", typeof(int), 4096)]
    [Parameter(3.4f, "NumberOfBuffers", "Number of Buffers", typeof(int), 10)]
    public class SerialDevice : ScriptableDevice, Cognex.Designer.Core.Internal.ICommunicationDevice
    {
        public const string Category = nameof(Rs232);
        public const string DeviceType = "Basic";

        private readonly NLog.Logger logger = Cognex.Designer.Core.SystemLog.GetCurrentClassLogger();

        private SerialPort port;
        /// <summary>
        /// Caps the length of a single queued chunk. It reaches the port's ReadBufferSize and
        /// WriteBufferSize only through the BufferSize setter.
        /// </summary>
        private int bufferSize = 4096;
        /// <summary>
        /// Holds one entry per DataReceived callback, oldest first. InitializeBuffers replaces the
        /// whole queue, so any chunks still queued are discarded when BufferSize or NumberOfBuffers
        /// changes.
        /// </summary>
        private Queue<byte[]> readBuffers;
        private int numberOfBuffers = 10;
        /// <summary>
        /// Taken by the receive handler when it enqueues and by Flush, ReadOldestBuffer and
        /// ReadAllData when they remove chunks.
        /// </summary>
        private readonly object readBuffersLock = new object();

        public SerialDevice()
        {
            // Assigning through Handle rather than the field also subscribes the three port event
            // handlers. InitializeBuffers is needed because readBuffers has no initializer.
            this.Handle = new SerialPort();
            this.InitializeBuffers();
        }

        public event EventHandler DataReceived;

        [Saved]
        public int BaudRate
        {
            // The pass-through properties depend on port never being null, which the constructor
            // sets up.
            get { return this.port.BaudRate; }
            set { this.port.BaudRate = value; }
        }

        [Saved]
        public int DataBits
        {
            get { return this.port.DataBits; }
            set { this.port.DataBits = value; }
        }

        [Saved]
        public string Parity
        {
            get { return this.port.Parity.ToString(); }
            // Enum.Parse matches names case-sensitively here: "Even" is accepted, while "even" or
            // an unknown name throws ArgumentException and leaves the port unchanged.
            set { this.port.Parity = (global::System.IO.Ports.Parity)Enum.Parse(typeof(global::System.IO.Ports.Parity), value); }
        }

        [Saved]
        public string Port
        {
            get { return this.port.PortName; }
            set { this.port.PortName = value; }
        }

        [Saved]
        public string StopBits
        {
            get { return this.port.StopBits.ToString(); }
            set { this.port.StopBits = (global::System.IO.Ports.StopBits)Enum.Parse(typeof(global::System.IO.Ports.StopBits), value); }
        }

        [Saved]
        public bool DtrEnable
        {
            get { return this.port.DtrEnable; }
            set
            {
                this.port.DtrEnable = value;
                // The notification is raised only after the port has accepted the value, so a
                // setter that throws notifies nothing.
                this.OnPropertyChanged(() => this.DtrEnable);
            }
        }

        [Saved]
        public int BufferSize
        {
            get
            {
                return this.bufferSize;
            }

            set
            {
                // The port sizes are applied on every set, even when the value is unchanged.
                if (this.port != null)
                {
                    this.port.ReadBufferSize = value;
                    this.port.WriteBufferSize = value;
                }

                // The queue is rebuilt only on a real change, so setting 4096 when it is already
                // 4096 keeps any queued data.
                if (this.bufferSize != value)
                {
                    this.bufferSize = value;
                    this.InitializeBuffers();
                }
            }
        }

        [Saved]
        public int NumberOfBuffers
        {
            get
            {
                return this.numberOfBuffers;
            }

            set
            {
                if (this.numberOfBuffers != value)
                {
                    this.numberOfBuffers = value;
                    this.InitializeBuffers();
                }
            }
        }

        public bool HasBufferedData
        {
            // Reports queued chunks only; bytes still waiting inside the port are not counted.
            get { return this.readBuffers != null && this.readBuffers.Any(); }
        }

        [Published]
        public void Flush()
        {
            lock (this.readBuffersLock)
            {
                this.readBuffers.Clear();
            }
        }

        [Published]
        public void Reconfigure(Dictionary<string, object> newProperties)
        {
            if (newProperties == null)
            {
                throw new ArgumentNullException(nameof(newProperties));
            }

            // This runs before Disconnect, so if validation throws, the device keeps its old
            // settings and connection.
            Device.ValidateParameters(this.GetType(), newProperties);

            // Disconnecting first matters because SerialPort refuses to change PortName while the
            // port is open.
            this.Disconnect();
            this.SetProperties(newProperties);
            this.Connect();
        }

        [Published]
        public void Write(string text)
        {
            // Encodes with the port's Encoding, and unlike SendText, any exception reaches the
            // caller.
            this.port.Write(text);
        }

        [Published]
        public void WriteData(byte[] data)
        {
            this.port.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Failures are logged and reported as false instead of thrown. That includes a null array,
        /// whose Length access throws inside the try.
        /// </summary>
        public bool SendData(byte[] data)
        {
            try
            {
                this.port.Write(data, 0, data.Length);
                return true;
            }
            catch (Exception ex)
            {
                this.logger.WarnException(nameof(this.SendData), ex);
            }

            return false;
        }

        public bool SendText(string text, Encoding encoding)
        {
            // GetBytes runs outside SendData's try, so a null encoding or null text throws instead
            // of returning false.
            var data = encoding.GetBytes(text);
            return this.SendData(data);
        }

        public byte[] ReadOldestBuffer()
        {
            lock (this.readBuffersLock)
            {
                if (this.readBuffers.Any())
                {
                    return this.readBuffers.Dequeue();
                }
            }

            // An empty queue yields a zero-length array, never null.
            return new byte[0];
        }

        public byte[] ReadAllData()
        {
            // The total is taken before dequeuing, under the same lock the receive handler uses to
            // enqueue, so no chunk can arrive in between.
            lock (this.readBuffersLock)
            {
                // The chunk lengths are summed so the result fits exactly. For example, chunks of
                // 3 and 5 bytes give an 8-byte array, copied at offsets 0 and 3. An empty queue
                // gives a zero-length array.
                byte[] buffer = new byte[this.readBuffers.Sum(e => e.Length)];

                int offset = 0;
                while (this.readBuffers.Any())
                {
                    var temp = this.readBuffers.Dequeue();

                    Array.Copy(temp, 0, buffer, offset, temp.Length);

                    offset += temp.Length;
                }

                return buffer;
            }
        }

        protected void OnDataReceived(EventArgs e)
        {
            // Copying the delegate first keeps a handler that unsubscribes on another thread from
            // leaving a null between the check and the call.
            var eh = this.DataReceived;

            if (eh != null)
            {
                eh(this, e);
            }
        }

        protected virtual string GetConnectionMethod()
        {
            return nameof(this.Connect);
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            // These names and argument lists match the RunScript calls in the port event handlers.
            // OnDataReceived receives the decoded text as a string.
            var points = new ScriptablePoint[3];

            points[0] = new ScriptablePoint(
                "OnDataReceived",
                "Invoked when data is received.",
                "Raised from the port's DataReceived event.",
                new ArgumentDescriptor[] { new ArgumentDescriptor("data", typeof(string)) },
                null);

            points[1] = new ScriptablePoint(
                "OnErrorReceived",
                "Invoked when an error occurs.",
                "Raised from the port's ErrorReceived event.",
                new ArgumentDescriptor[] { new ArgumentDescriptor("sender", typeof(object)), new ArgumentDescriptor("e", typeof(SerialErrorReceivedEventArgs)) },
                null);

            points[2] = new ScriptablePoint(
                "OnPinChanged",
                "Invoked when one of the COM port pins change.",
                "Raised from the port's PinChanged event.",
                new ArgumentDescriptor[] { new ArgumentDescriptor("sender", typeof(object)), new ArgumentDescriptor("e", typeof(SerialPinChangedEventArgs)) },
                null);

            return points;
        }

        protected override Cognex.Designer.Core.Internal.IEvent[] GetEventTypes()
        {
            // The name matches the GeneralEvent that SerialPortDataReceived triggers.
            return new Cognex.Designer.Core.Internal.IEvent[] { new Cognex.Designer.Core.Internal.GeneralEvent("DataReceived") };
        }

        protected override bool InternalCheck()
        {
            return this.port.IsOpen;
        }

        protected override void InternalConnect()
        {
            // If Open throws, the base connect step never runs.
            this.port.Open();
            base.InternalConnect();
        }

        protected override void InternalDisconnect()
        {
            this.port.Close();
            base.InternalDisconnect();
        }

        protected override string GetUID()
        {
            // The port name serves as the identifier, so two devices on "COM1" share a UID.
            return this.port.PortName;
        }

        protected override bool InternalIsConnected()
        {
            return this.port.IsOpen;
        }

        /// <summary>
        /// This and the two hooks below are empty extension points for subclasses. They are called
        /// only while the device is Enabled.
        /// </summary>
        protected virtual void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
        }

        protected virtual void OnPinChanged(object sender, SerialPinChangedEventArgs e)
        {
        }

        protected virtual void OnErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
        }

        public override bool CanReconnect()
        {
            return true;
        }

        private SerialPort Handle
        {
            get
            {
                return this.port;
            }

            set
            {
                // Unsubscribing before the swap stops a replaced port from still calling into this
                // device.
                if (this.port != value)
                {
                    if (this.port != null)
                    {
                        // Disconnect from existing port.
                        this.port.DataReceived -= this.SerialPortDataReceived;
                        this.port.PinChanged -= this.SerialPortPinChanged;
                        this.port.ErrorReceived -= this.SerialPortErrorReceived;
                    }

                    this.port = value;

                    if (this.port != null)
                    {
                        // Connect to new one.
                        this.port.DataReceived += this.SerialPortDataReceived;
                        this.port.PinChanged += this.SerialPortPinChanged;
                        this.port.ErrorReceived += this.SerialPortErrorReceived;
                    }
                }
            }
        }

        private void InitializeBuffers()
        {
            this.readBuffers = new Queue<byte[]>();
        }

        private void SerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // When disabled, nothing is read, so the bytes stay in the port's own buffer.
            if (!this.Enabled)
            {
                return;
            }

            // BytesToRead is a snapshot, and Read may return fewer bytes. Only the count actually
            // read is copied, so if 10 bytes are reported and 7 are read, the chunk holds 7 bytes.
            var buffer = new byte[this.port.BytesToRead];
            var read = this.port.BaseStream.Read(buffer, 0, buffer.Length);
            var data = new byte[read];
            System.Buffer.BlockCopy(buffer, 0, data, 0, read);

            lock (this.readBuffersLock)
            {
                // A full queue drops the new chunk, but the notifications below still fire for it.
                if (this.readBuffers.Count >= this.NumberOfBuffers)
                {
                    this.logger.Error($"[{this.Name}]Read Buffer is full.");
                }
                else if (data.Length > this.BufferSize)
                {
                    // An oversized chunk is truncated. With BufferSize 4096, a 5000-byte read
                    // queues its first 4096 bytes and the last 904 are lost from the queue.
                    this.readBuffers.Enqueue(data.Take(this.BufferSize).ToArray());
                    this.logger.Error($"[{this.Name}]BufferSize has been reached out");
                }
                else
                {
                    this.readBuffers.Enqueue(data);
                }
            }

            // Subscribers, hooks and scripts run after the lock is released, so a slow handler
            // does not hold up readers on other threads.
            this.OnDataReceived(EventArgs.Empty);
            this.OnDataReceived(sender, e);
            // The script receives the whole read decoded with the port's Encoding. This includes
            // bytes that were truncated or dropped from the queue.
            this.RunScript("OnDataReceived", new object[] { this.port.Encoding.GetString(data) });
            this.TriggerEvent(new Cognex.Designer.Core.Internal.GeneralEvent("DataReceived"));
        }

        private void SerialPortPinChanged(object sender, SerialPinChangedEventArgs e)
        {
            // Pin and error callbacks are ignored while the device is disabled, just like data
            // callbacks.
            if (this.Enabled)
            {
                this.OnPinChanged(sender, e);
                this.RunScript("OnPinChanged", new object[] { sender, e });
            }
        }

        private void SerialPortErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            if (this.Enabled)
            {
                this.OnErrorReceived(sender, e);
                this.RunScript("OnErrorReceived", new object[] { sender, e });
            }
        }
    }
}
