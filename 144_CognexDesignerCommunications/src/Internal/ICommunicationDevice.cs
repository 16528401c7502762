namespace Cognex.Designer.Communications.Internal
{
    using System;
    
    
    /// <summary>
    /// Connection to a remote host that queues incoming data into a limited set of buffers of
    /// BufferSize bytes each, at most NumberOfBuffers of them. Data can be read one buffer at a
    /// time or all at once, and DataReceived signals arrivals without handing the data over.
    /// </summary>
    public interface ICommunicationDevice
    {
        
        /// <summary>
        ///Fired when new data arrives from the remote host. The value of the sender is this object instance. The value of the EventArgs is an instance of Cognex.ServiceLocator.Internal.CommunicationDevices.DataReceivedEventArgs.
        ///</summary>
        event System.EventHandler DataReceived;
        
        /// <summary>
        ///Boolean value indicating whether it is currently connected to something.
        ///</summary>
        bool IsConnected { get; }
        
        /// <summary>
        ///The size in bytes of the internal buffers.
        ///</summary>
        int BufferSize { get; }
        
        /// <summary>
        ///The maximum number of internal buffers.
        ///</summary>
        int NumberOfBuffers { get; }
        
        /// <summary>
        ///Returns true if incomming data has been buffered. Can then be read with the various ReadXxxxx methods.
        ///</summary>
        bool HasBufferedData { get; }
        
        /// <summary>
        ///Sends data to the remote host.
        ///</summary>
        bool SendData(byte[] data);
        
        /// <summary>
        ///Sends text to the remote host.
        ///</summary>
        bool SendText(string text, System.Text.Encoding encoding);
        
        /// <summary>
        ///Returns the oldest buffer of data that has been received. Returns null if no buffers are available.
        ///</summary>
        byte[] ReadOldestBuffer();
        
        /// <summary>
        ///Dequeue all incomming data and return it as a single large block. This can be very expensive in terms of memory us for the duration of this operation. May contain large memory blocks as well!.
        ///</summary>
        byte[] ReadAllData();
    }
}
