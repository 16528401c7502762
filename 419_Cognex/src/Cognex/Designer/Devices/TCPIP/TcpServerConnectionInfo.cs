/*
 * Holds one accepted TCP client's state: a fixed byte buffer, the client socket and address
 * strings for display. ClientSocket must be assigned before WriteString or WriteBytes, which send
 * through it and then write a trace log line.
 */
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using Cognex.Designer.Core;
using NLog;

namespace Cognex.Designer.Devices.TCPIP
{
	public class TcpServerConnectionInfo
	{
		public readonly byte[] Buffer;

		private readonly string _serverIpAddress;

		private readonly Logger _logger;

		private readonly int _port;

		public string ClientAddress;

		public Socket ClientSocket;

		public string ServerAddress;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TcpServerConnectionInfo(string address, int port, int bufferSize = 1500)
		{
			_serverIpAddress = address;
			_port = port;
			// The buffer defaults to 1500 bytes and is allocated once, since the field is
			// readonly.
			Buffer = new byte[bufferSize];
			_logger = SystemLog.GetCurrentClassLogger();
			ServerAddress = string.Format(TcpDeviceResources.Conn_ServerBinding, _serverIpAddress, _port);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteString(string message)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(message);
			ClientSocket.Send(bytes);
			_logger.Trace(TcpDeviceResources.Conn_SendMessageBinding, ToString(), message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteBytes(byte[] buffer)
		{
			ClientSocket.Send(buffer);
			// Logs only the byte count, not the payload.
			_logger.Trace(TcpDeviceResources.Conn_SendMessageBinding, ToString(), buffer.Length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// The identifier combines the local port with ClientAddress, which stays null until it
			// is assigned.
			return string.Format(TcpDeviceResources.Conn_IdBinding, _port, ClientAddress);
		}
	}
}
