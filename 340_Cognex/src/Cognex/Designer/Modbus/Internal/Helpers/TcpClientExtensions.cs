/*
 * Adds a Connect overload that waits at most timeout milliseconds for an asynchronous connect and
 * throws TimeoutException when that time runs out; EndConnect surfaces any connection error.
 */
using System;
using System.Net.Sockets;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    static class TcpClientExtensions
    {
        public static void Connect(this TcpClient tcpClient, string serverAddress, int port, int timeout)
        {
            IAsyncResult result = tcpClient.BeginConnect(serverAddress, port, null, null);
            if (!result.AsyncWaitHandle.WaitOne(timeout))
            {
                throw new TimeoutException();
            }
            tcpClient.EndConnect(result);
        }
    }
}
