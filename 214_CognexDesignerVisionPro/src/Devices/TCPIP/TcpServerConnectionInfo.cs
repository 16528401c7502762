/*
 * Sends data to one remote client connected to a TCP server. WriteBytes and WriteString both go
 * through Send, which frames the bytes with the packet splitter when one is set and then writes
 * them to the client socket; each write is then traced using the ToString text.
 */
using Cognex.Designer.VisionPro.Devices.TCPIP;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using System;
using System.Net.Sockets;
using System.Text;

namespace Cognex.Designer.VisionPro.Devices.TCPIP
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[TypeName("TcpServerConnectionInfo")]
	[TypeAlias(new string[] { "Cognex.Designer.Devices.TCPIP.TcpServerConnectionInfo, Cognex.Designer.Devices.TCPIP, Version=1.0.0.0, Culture=neutral, PublicKeyToken=8435c339e4fd2557" })]
	public class TcpServerConnectionInfo
	{
		private readonly ILogger logger;

		private readonly int serverPort;

		private readonly string clientAddress;

		private readonly Socket clientSocket;

		private Encoding encoding;

		private IPacketSplitter packetSplitter;

		private readonly string serverAddress;

		private readonly TcpClient tcpClient;

		public string ClientAddress => clientAddress;

		public Socket ClientSocket => clientSocket;

		public Encoding Encoding
		{
			get
			{
				return encoding;
			}
			set
			{
				encoding = value;
			}
		}

		public IPacketSplitter PacketSplitter
		{
			get
			{
				return packetSplitter;
			}
			set
			{
				packetSplitter = value;
			}
		}

		public string ServerAddress => serverAddress;

		public TcpClient TcpClient => tcpClient;

		public override string ToString()
		{
			// Puts the server port and client address into the resource format; this text names
			// the connection in trace messages.
			return string.Format(Resources.TCPServerPort0WithRemoteClient1, serverPort, ClientAddress);
		}

		public void WriteBytes(byte[] buffer)
		{
			Send(buffer);
			// Logging comes after Send, so a send that throws leaves no trace entry; the bytes are
			// logged as Base64.
			logger.Trace("[Request] Sent to Username '{0}' Bytes '{1}'", new object[]
			{
				ToString(),
				Convert.ToBase64String(buffer)
			});
		}

		public void WriteString(string message)
		{
			// Encoding must be set first; while it is null this line throws before anything is
			// sent.
			Send(Encoding.GetBytes(message));
			logger.Trace("[Request] Sent to Username '{0}' String '{1}'", new object[]
			{
				ToString(),
				message
			});
		}

		private void Send(byte[] b)
		{
			// Without a splitter the bytes are sent unframed.
			if (packetSplitter != null)
			{
				b = packetSplitter.FramePacket(b);
			}
			ClientSocket.Send(b);
		}
	}
}
