using System;
using System.Text;

namespace Cognex.Designer.Core.Internal
{
	/// <summary>
	/// This interface is to be implemented by any low level communication device. As an example a comport is such a device.
	/// The communication device provides it's data by buffering it one or more buffers the size of which can be configured when
	/// the connection to the device is established.
	/// </summary>
    public interface ICommunicationDevice
    {
        /// <summary>
        /// This event is fired whenever new data from the device has become available. When receiving this event, the event
        /// hander can obtain the overflowing buffer by first checking <see cref="ICommunicationDevice.HasBufferedData" /> to see
        /// if there are any buffers the event handler can access and then calls <see cref="ICommunicationDevice.ReadOldestBuffer"/>. 
        /// </summary>
        event EventHandler DataReceived;

        /// <summary>
        /// This property determines whether there is an active connection to the device.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// This property returns the size of buffers used to let the client application process the data from the device.
        /// </summary>
        int BufferSize { get; }

        /// <summary>
        /// This property returns the number of buffers used to let the client application process the data from the device.
        /// </summary>
        int NumberOfBuffers { get; }

        /// <summary>
        /// This property indicates if there is at least one buffer of data from the communication device that the client
        /// application can access. In other words, if this property returns true, the client application can call
        /// <see cref="ICommunicationDevice.ReadOldestBuffer"/>.
        /// </summary>
        bool HasBufferedData { get; }

        /// <summary>
        /// Send data to the communication device.
        /// </summary>
        /// <param name="data">A copy of this data is sent to the device.</param>
        bool SendData(byte[] data);

		/// <summary>
		/// Send text encoded as defined by the provided encoding.
		/// </summary>
		bool SendText(string text, Encoding encoding);

        /// <summary>
        /// Read the oldest data buffer from the communication device.
        /// </summary>
        /// <remarks>A newly allocated buffer of data is returned.</remarks>
        /// <returns>The oldest data buffer.</returns>
		byte[] ReadOldestBuffer();

		/// <summary>
		/// Obtain all data currently known to the communication device and read by the client. 
		/// </summary>
		/// <remarks>
		/// A newly allocated buffer of data is returned. If there are no buffers obtained from the communication device,
		/// the function returns "null";
		/// </remarks>
		/// <returns>The data.</returns>
		byte[] ReadAllData();
	}
}
