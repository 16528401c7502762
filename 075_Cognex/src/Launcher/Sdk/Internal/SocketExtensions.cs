/*
 * Wraps Socket's Begin/End pairs for connect, receive and send as Tasks through
 * TaskFactory.FromAsync so that callers can await them; errors surface when the End method runs.
 */
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// Socket connection extensions
    /// </summary>
    internal static class SocketExtensions
    {
        /// <summary>
        /// Task wrapper to Begin/End connect
        /// </summary>
        public static Task ConnectTaskAsync(this Socket socket, string host,int port)
        {
            return Task.Factory.FromAsync(socket.BeginConnect(host, port,null, null), socket.EndConnect);
        }

        /// <summary>
        /// Wrapper ToTask API
        /// </summary>
        public static Task<int> ReceiveTaskAsync(this Socket socket, byte[] buffer, int offset, int count)
        {
            return Task<int>.Factory.FromAsync(socket.BeginReceive(buffer, offset, count, SocketFlags.None, null, socket), socket.EndReceive);
        }

        /// <summary>
        /// Wrapper ToTask API
        /// </summary>
        public static Task<int> ReceiveTaskAsync(this Socket socket, byte[] buffer)
        {
            // Reads at most one byte into buffer[0], whatever the buffer's length; the result is
            // the byte count, which is 0 when the peer has closed.
            return Task<int>.Factory.FromAsync((cb, s) => socket.BeginReceive(buffer, 0, 1, SocketFlags.None, cb, s), socket.EndReceive, null);
        }

        /// <summary>
        /// Wrapper ToTask API
        /// </summary>
        public static Task SendTaskAsync(this Socket socket, byte[] buffer, int length = -1)
        {
            // A length of -1 sends the whole buffer; any other length sends that many bytes from
            // offset 0, and the sent count is not passed back to the caller.
            if (length == -1) length = buffer.Length;
            return Task<int>.Factory.FromAsync(socket.BeginSend(buffer, 0, length, SocketFlags.None, null, socket), socket.EndSend);
        }
    }
}
