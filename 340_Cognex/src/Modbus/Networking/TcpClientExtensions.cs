/*
 * Adds a TcpClient connect call that gives up after a wait given in milliseconds.
 */
using System;
using System.Net.Sockets;

namespace Modbus.Networking
{
  internal static class TcpClientExtensions
  {
    public static void ConnectWithTimeout(
      this TcpClient client,
      string host,
      int port,
      int timeout)
    {
      IAsyncResult result = client.BeginConnect(host, port, (AsyncCallback) null, (object) null);
      // On timeout it throws before EndConnect is called; otherwise EndConnect rethrows any
      // connection failure.
      if (!result.AsyncWaitHandle.WaitOne(timeout))
      {
        throw new TimeoutException();
      }
      client.EndConnect(result);
    }
  }
}
