using System;
using System.Text;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Profiler.Runtime.Properties;
using Cognex.Designer.Devices;
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Scripting;
namespace Cognex.Designer.Profiler.Runtime.Devices
{
    using ICommunicationDevice = Cognex.Designer.Communications.Internal.ICommunicationDevice;
    using Resources = Cognex.Designer.Profiler.Runtime.Properties.Resources;
    /// <summary>
    /// The Tcp client (ethernet) communication device.
    /// </summary>
    [Category(typeof(Resources), "TCP")]
    [DisplayName(typeof(Resources), "BasicClient")]
    [TypeName("TcpClientDevice")]
    [Parameter(typeof(Resources), 1, "Port", "Port", typeof(Int32), 7890, "int", 0, 65535)]
    [Parameter(typeof(Resources), 0, "RemoteAddress", "RemoteAddress", typeof(String), "127.0.0.1")]
    [Parameter(typeof(Resources), 2, "BufferSize", "BufferSize", typeof(int), 8192, "int", 1, 67108864 /*64MB*/)]
    [Parameter(typeof(Resources), 3, "NumberOfBuffers", "NumberOfBuffers", typeof(int), 10, "int", 1, 65536)]
    public class TcpClientDevice : ScriptableDevice, ICommunicationDevice
    {
        /// <summary>
        /// Occurs when data is received by TCP/IP communication.
        /// </summary>
        public event EventHandler DataReceived;

        /// <summary>
        /// Gets or sets the size of the data buffers.
        /// </summary>
        /// <value>
        /// The size of the buffers.
        /// </value>
        [Saved]
        public int BufferSize { get; set; }

        /// <summary>
        /// Gets a value indicating if there is data that hasn't been read.
        /// </summary>
        /// <value>
        /// True if there is unread data; otherwise, false. 
        /// </value>
        public bool HasBufferedData
        {
            // There is never unread data here, so callers that poll this never read.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the number of buffers. 
        /// </summary>
        /// <remarks>
        /// Buffer is re-used after being processed. Large number of buffers may be required to sustain high performance result.
        /// </remarks>
        /// <value>
        /// The number of buffers.
        /// </value>
        [Saved]
        public int NumberOfBuffers { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>
        /// The port that is used in communication.
        /// </value>
        [Saved]
        public Int32 Port { get; set; }

        /// <summary>
        /// Gets or sets the remote address.
        /// </summary>
        /// <value>
        /// The remote address.
        /// </value>
        [Saved]
        public String RemoteAddress { get; set; }

        /// <summary>
        /// Returns true if the device can be reconnected; otherwise false.
        /// </summary>
        /// <returns>
        /// True if the device can be reconnected; otherwise false.
        /// </returns>
        public override bool CanReconnect()
        {
            // Reconnect is always allowed for this device.
            return true;
        }

        /// <summary>
        /// Flushes all unread data.
        /// </summary>
        [Published]
        public void Flush()
        {
        }

        /// <summary>
        /// Gets the all data.
        /// </summary>
        /// <returns>Copy of data collected from all buffers.</returns>
        public byte[] ReadAllData()
        {
            // Callers get null, not an empty array, so they must check for null before using the
            // result.
            return null;
        }

        /// <summary>
        /// Gets the oldest buffer.
        /// </summary>
        /// <returns>Copy of the oldest buffer.</returns>
        public byte[] ReadOldestBuffer()
        {
            return null;
        }

        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="message">The message to be sent.</param>
        [Published]
        public void Send(String message)
        {
        }

        /// <summary>
        /// Both send paths report success without sending anything.
        /// </summary>
        bool ICommunicationDevice.SendData(byte[] data)
        {
            return true;
        }

        bool ICommunicationDevice.SendText(String text, Encoding encoding)
        {
            return true;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override String ToString()
        {
            return String.Format("TCP Client {0}:{1}", RemoteAddress, Port);
        }

        /// <summary>
        /// Gets the event points
        /// </summary>
        /// <returns></returns>
        protected override IEvent[] GetEventTypes()
        {
            // The array is created once per instance, and every call returns the same array.
            return events;
        }

        /// <summary>
        /// Gets the scriptable points.
        /// </summary>
        /// <returns></returns>
        protected override ScriptablePoint[] GetScriptPoints()
        {
            // The single script point takes one string argument named "message"; a script written
            // for this hook must accept that signature.
            var sp = new ScriptablePoint("OnDataReceived", Resources.OnDataReceived, Resources.ScriptCalledWheneverDataIsReceivedByTheTCPClient, false);
            sp.Arguments = new ArgumentDescriptor[1] { new ArgumentDescriptor(
                "message", typeof(String))};

            return new ScriptablePoint[1] {sp};
        }

        /// <summary>
        /// Gets the unique id for this device.
        /// </summary>
        /// <value>
        /// The uid.
        /// </value>
        protected override string GetUID()
        {
            // The Guid suffix keeps two devices with the same address and port from sharing an id;
            // it is made anew for each instance, so the id is not kept when the device is
            // re-created.
            return string.Format("TcpClientDevice-{0}-{1}-{2}", RemoteAddress, Port, this.uid);
        }

        /// <summary>
        /// This method is called after the fundamental signon has
        /// been done.
        /// </summary>
        /// <returns>
        /// True if the signon went OK, else false.
        /// </returns>
        protected override bool InternalCheck()
        {
            // The signon check always reports success.
            return true;
        }

        protected override bool InternalIsConnected()
        {
            // The device always reports itself as connected.
            return true;
        }

        protected virtual void OnDataReceived(EventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread after the null
            // check cannot leave a null to invoke.
            var handler = this.DataReceived;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// The event name here must match the name of the DataReceived event that scripts bind to.
        /// </summary>
        private readonly IEvent[] events = new IEvent[1] { new GeneralEvent("DataReceived") };
        private readonly string uid = Guid.NewGuid().ToString();
        
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public TcpClientDevice()
        {
        }
    }
}
