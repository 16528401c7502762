/*
 * Wraps the Begin/End socket calls in Tasks through Task.Factory.FromAsync, so connect, receive
 * and send can be awaited, and failures raised by the End call surface as faulted tasks.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    internal static class SocketExtensions
    {
        // based on http://msdn.microsoft.com/en-us/library/dd997034.aspx
        public static Task ConnectTaskAsync(this Socket socket, string host, int port)
        {
            // BeginConnect runs right away, so the connect attempt is already under way when the
            // Task is returned.
            return Task.Factory.FromAsync(socket.BeginConnect(host, port, null, null), socket.EndConnect);
        }

        // adapted from http://msdn.microsoft.com/en-us/library/dd997034.aspx
        public static Task<int> ReceiveTaskAsync(this Socket socket, byte[] buffer, int offset, int count)
        {
            // The length requested is count. The buffer must
            // have that much room after offset.
            return Task.Factory.FromAsync<int>(socket.BeginReceive(buffer, offset, count, SocketFlags.None, null, socket), socket.EndReceive);
        }

        // adapted from http://msdn.microsoft.com/en-us/library/dd997034.aspx
        public static Task<int> ReceiveTaskAsync(this Socket socket, byte[] buffer)
        {
            // This overload asks for at most one byte, written to buffer[0], whatever the buffer's
            // length.
            Func<AsyncCallback, object, IAsyncResult> receive = (cb, s) => socket.BeginReceive(buffer, 0, 1, SocketFlags.None, cb, s);
            return Task.Factory.FromAsync(receive, socket.EndReceive, null);
        }

        // adapted from http://msdn.microsoft.com/en-us/library/dd997034.aspx
        public static Task SendTaskAsync(this Socket socket, byte[] buffer, int length = -1)
        {
            // A length of -1 sends the whole buffer; the byte count from EndSend is hidden behind
            // the plain Task type.
            return Task.Factory.FromAsync<int>(socket.BeginSend(buffer, 0, (length == -1 ? buffer.Length : length), SocketFlags.None, null, socket), socket.EndSend);
        }
    }
}
