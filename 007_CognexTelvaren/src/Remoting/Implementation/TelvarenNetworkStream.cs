using System.Net.Sockets;
using System.Threading;

namespace Cognex.Telvaren.Remoting.Implementation
{
    /// <summary>
    /// The stream of a connected transport socket, with a send timeout and a receive timeout in
    /// milliseconds (0 waits without limit). The socket stays the transport's: closing the stream
    /// does not close it.
    /// </summary>
    internal class TelvarenNetworkStream : NetworkStream
    {
        public TelvarenNetworkStream(Socket socket, int sendTimeout, int receiveTimeout)
            : base(socket, false)
        {
            WriteTimeout = (sendTimeout > 0) ? sendTimeout : Timeout.Infinite;
            ReadTimeout = (receiveTimeout > 0) ? receiveTimeout : Timeout.Infinite;
        }
    }
}
