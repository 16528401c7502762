using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace Cognex.Telvaren.Intellect.Internal
{
    /// <summary>
    /// Exposes a specialized TCP connection that performs basic send and receive
    /// operations in a blocking fashion.
    /// </summary>
    /// <remarks>
    /// For our embedded C++ devices it is difficult to configure the operation of the TCP/IP
    /// stack in any way, so to overcome some problems inherent in Winsock2 on Windows CE 
    /// we perform our own blocking operations that avoid long hangs when connecting or sending 
    /// a message to an Intellect.
    /// </remarks>
    internal class TelvarenIntellectSocket : Socket
    {
        public TelvarenIntellectSocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType) : base(addressFamily, socketType, protocolType)
        {
        }

        /// <summary>
        /// Connects to a remote host with a maximum time in milliseconds specified
        /// for the process to complete before an Exception is thrown.
        /// </summary>
        /// <param name="remoteEP">The endpoint to connect to.</param>
        /// <param name="maxTime">Maximum time in milliseconds that the operation is allowed to last.</param>
        /// <exception cref="SocketException">
        /// The <paramref name="maxTime"/> has passed.
        /// </exception>
        public new void Connect(EndPoint remoteEP, int maxTime)
        {
            // With a debugger attached, -1 makes the wait unbounded so pausing at a breakpoint
            // does not trip the time limit.
            if (Debugger.IsAttached)
            {
                maxTime = -1;
            }
            // Connect is started asynchronously so the wait handle can bound the time; the
            // blocking Connect offers no such limit.
            IAsyncResult result = BeginConnect(remoteEP, null, null);
            // A maxTime of -1 waits forever. On timeout the pending connect is left outstanding
            // and TimedOut is thrown.
            if (!result.AsyncWaitHandle.WaitOne(maxTime, false))
            {
                throw new SocketException((int)SocketError.TimedOut);
            }
            // EndConnect rethrows any error raised by the connect attempt itself, such as a
            // refused connection.
            EndConnect(result);
        }

        /// <summary>
        /// Sends data to the connected host with a maximum time in milliseconds specified
        /// for the process to complete before an Exception is thrown.
        /// </summary>
        /// <param name="buffer">An array of type <see cref="Byte"/> containing the data to send.</param>
        /// <param name="offset">The first position within the buffer to start sending data.</param>
        /// <param name="size">The number of bytes to be sent.</param>
        /// <param name="socketFlags">A bitwise combination of SocketFlags values.</param>
        /// <param name="maxTime">Maximum time in milliseconds that the operation is allowed to last.</param>
        /// <returns>The number of bytes sent to the connected host.</returns>
        /// <exception cref="SocketException">
        /// The <paramref name="maxTime"/> has passed.
        /// </exception>
        public new int Send(byte[] buffer, int offset, int size, SocketFlags socketFlags, int maxTime)
        {
            // As in Connect, -1 removes the limit while debugging.
            if (Debugger.IsAttached)
            {
                maxTime = -1;
            }
            // Poll takes microseconds, so 500 ms becomes 500000. -1 becomes -1000, and any
            // negative value makes Poll wait without limit. A true result means the socket can
            // accept data, so the send that follows should not hang.
            if (!Poll(maxTime * 1000, SelectMode.SelectWrite))
            {
                throw new SocketException((int)SocketError.TimedOut);
            }
            // The return value may be less than size; callers must check how many bytes went out.
            return base.Send(buffer, offset, size, socketFlags);
        }

        /// <summary>
        /// Sends data to the connected host with a maximum time in milliseconds specified
        /// for the process to complete before an Exception is thrown.
        /// </summary>
        /// <param name="buffer">An array of type <see cref="Byte"/> containing the data to send.</param>
        /// <param name="size">The number of bytes to be sent.</param>
        /// <param name="socketFlags">A bitwise combination of SocketFlags values.</param>
        /// <param name="maxTime">Maximum time in milliseconds that the operation is allowed to last.</param>
        /// <returns>The number of bytes sent to the connected host.</returns>
        /// <exception cref="SocketException">
        /// The <paramref name="maxTime"/> has passed.
        /// </exception>
        public int Send(byte[] buffer, int size, SocketFlags socketFlags, int maxTime)
        {
            return Send(buffer, 0, size, socketFlags, maxTime);
        }

        /// <summary>
        /// Sends data to the connected host with a maximum time in milliseconds specified
        /// for the process to complete before an Exception is thrown.
        /// </summary>
        /// <param name="buffer">An array of type <see cref="Byte"/> containing the data to send.</param>
        /// <param name="socketFlags">A bitwise combination of SocketFlags values.</param>
        /// <param name="maxTime">Maximum time in milliseconds that the operation is allowed to last.</param>
        /// <returns>The number of bytes sent to the connected host.</returns>
        /// <exception cref="SocketException">
        /// The <paramref name="maxTime"/> has passed.
        /// </exception>
        public int Send(byte[] buffer, SocketFlags socketFlags, int maxTime)
        {
            // Sends the whole buffer from offset 0.
            return Send(buffer, buffer.Length, socketFlags, maxTime);
        }

        /// <summary>
        /// Sends data to the connected host with a maximum time in milliseconds specified
        /// for the process to complete before an Exception is thrown.
        /// </summary>
        /// <param name="buffer">An array of type <see cref="Byte"/> containing the data to send.</param>
        /// <param name="maxTime">Maximum time in milliseconds that the operation is allowed to last.</param>
        /// <returns>The number of bytes sent to the connected host.</returns>
        /// <exception cref="SocketException">
        /// The <paramref name="maxTime"/> has passed.
        /// </exception>
        public int Send(byte[] buffer, int maxTime)
        {
            return Send(buffer, SocketFlags.None, maxTime);
        }

        /// <summary>
        /// Receives data from the connected host with a maximum time in milliseconds specified
        /// for the process to complete before an Exception is thrown.
        /// </summary>
        /// <param name="buffer">An array of type <see cref="Byte"/> containing the data to receive.</param>
        /// <param name="offset">The first position within the buffer to start receiving data.</param>
        /// <param name="size">The number of bytes to be received.</param>
        /// <param name="socketFlags">A bitwise combination of SocketFlags values.</param>
        /// <param name="maxTime">Maximum time in milliseconds that the operation is allowed to last.</param>
        /// <returns>The number of bytes received from the connected host.</returns>
        /// <exception cref="SocketException">
        /// The <paramref name="maxTime"/> has passed.
        /// </exception>
        public new int Receive(byte[] buffer, int offset, int size, SocketFlags socketFlags, int maxTime)
        {
            // As in Connect, -1 removes the limit while debugging.
            if (Debugger.IsAttached)
            {
                maxTime = -1;
            }
            // Poll for read also returns true when the remote host has closed the connection;
            // Receive then returns 0 rather than throwing.
            if (!Poll(maxTime * 1000, SelectMode.SelectRead))
            {
                throw new SocketException((int)SocketError.TimedOut);
            }
            // Returns whatever is available, up to size bytes, which may be fewer than requested.
            return base.Receive(buffer, offset, size, socketFlags);
        }

        /// <summary>
        /// Receives data from the connected host with a maximum time in milliseconds specified
        /// for the process to complete before an Exception is thrown.
        /// </summary>
        /// <param name="buffer">An array of type <see cref="Byte"/> containing the data to receive.</param>
        /// <param name="size">The number of bytes to be received.</param>
        /// <param name="socketFlags">A bitwise combination of SocketFlags values.</param>
        /// <param name="maxTime">Maximum time in milliseconds that the operation is allowed to last.</param>
        /// <returns>The number of bytes received from the connected host.</returns>
        /// <exception cref="SocketException">
        /// The <paramref name="maxTime"/> has passed.
        /// </exception>
        [CoverageExclude]
        public int Receive(byte[] buffer, int size, SocketFlags socketFlags, int maxTime)
        {
            return Receive(buffer, 0, size, socketFlags, maxTime);
        }

        /// <summary>
        /// Receives data from the connected host with a maximum time in milliseconds specified
        /// for the process to complete before an Exception is thrown.
        /// </summary>
        /// <param name="buffer">An array of type <see cref="Byte"/> containing the data to receive.</param>
        /// <param name="socketFlags">A bitwise combination of SocketFlags values.</param>
        /// <param name="maxTime">Maximum time in milliseconds that the operation is allowed to last.</param>
        /// <returns>The number of bytes received from the connected host.</returns>
        /// <exception cref="SocketException">
        /// The <paramref name="maxTime"/> has passed.
        /// </exception>
        [CoverageExclude]
        public int Receive(byte[] buffer, SocketFlags socketFlags, int maxTime)
        {
            // Fills at most the whole buffer from offset 0.
            return Receive(buffer, buffer.Length, socketFlags, maxTime);
        }

        /// <summary>
        /// Receives data from the connected host with a maximum time in milliseconds specified
        /// for the process to complete before an Exception is thrown.
        /// </summary>
        /// <param name="buffer">An array of type <see cref="Byte"/> containing the data to receive.</param>
        /// <param name="maxTime">Maximum time in milliseconds that the operation is allowed to last.</param>
        /// <returns>The number of bytes received from the connected host.</returns>
        /// <exception cref="SocketException">
        /// The <paramref name="maxTime"/> has passed.
        /// </exception>
        [CoverageExclude]
        public int Receive(byte[] buffer, int maxTime)
        {
            return Receive(buffer, SocketFlags.None, maxTime);
        }

    }
}
