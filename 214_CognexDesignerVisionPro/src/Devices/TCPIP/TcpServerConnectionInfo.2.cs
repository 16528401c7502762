using System;
using System.Net.Sockets;
using System.Text;
using System.Diagnostics;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Designer.Core;

namespace Cognex.Designer.VisionPro.Devices.TCPIP {
	/// <summary>
	/// Helper class to provide diagnostics information about a particular TCP/IPPort bound to a ServerSocket or Socket.
	/// </summary>
	[TypeName("TcpServerConnectionInfo"), TypeAlias("Cognex.Designer.Devices.TCPIP.TcpServerConnectionInfo, Cognex.Designer.Devices.TCPIP, Version=1.0.0.0, Culture=neutral, PublicKeyToken=8435c339e4fd2557")]
	public class TcpServerConnectionInfo {
		readonly ILogger _logger = TCPIPClient.Logger;
		readonly int _serverPort;
		readonly string _clientAddress;
		readonly Socket _clientSocket;
		System.Text.Encoding _encoding = System.Text.Encoding.UTF8;
		/// <summary>
		/// Defaults to LineSplitter, so each message is framed by it unless a caller replaces the
		/// splitter.
		/// </summary>
		IPacketSplitter _packetSplitter = new LineSplitter();
		readonly string _serverAddress;
		readonly TcpClient _client;

		/// <summary>
		/// Remote clients IP address and TCP port (only available with Server instances).
		/// For instance '192.168.1.1:8080'.
		/// </summary>
		public string ClientAddress => _clientAddress;

		/// <summary>
		/// Socket connected to the remote client.
		/// </summary>
		public Socket ClientSocket => _clientSocket;

		/// <summary>
		/// Sets the string encoding scheme.
		/// </summary>
		public Encoding Encoding {
			get { return _encoding; }
			set { _encoding = value; }
		}

		/// <summary>
		/// Sets the packet splitter used to frame packets
		/// </summary>
		public IPacketSplitter PacketSplitter {
			get { return _packetSplitter; }
			set { _packetSplitter = value; }
		}

		/// <summary>
		/// Address of the server socket.
		/// </summary>
		public string ServerAddress => _serverAddress;

		/// <summary>
		/// the tcpclient.
		/// </summary>
		public TcpClient TcpClient => _client;

		/// <summary>
		/// Returns a String that represents the current TcpServerConnectionInfo object.
		/// </summary>
		/// <returns>A String that represents the current TcpServerConnectionInfo object.</returns>
		public override string ToString() {
			return string.Format(Resources.TCPServerPort0WithRemoteClient1, this._serverPort, this.ClientAddress);
		}

		/// <summary>
		/// Writes a stream of bytes to the connection.
		/// </summary>
		/// <param name="buffer">what to send over the socket</param>
		public void WriteBytes(byte[] buffer) {
			this.InternalSend(buffer);
			// Logs after sending, so a trace entry means the send returned; the payload is logged
			// as Base64 and without the framing.
			this._logger.Trace(Resources.LogWritingRawBytes1ToTCP0, this, Convert.ToBase64String(buffer));
		}

		/// <summary>
		/// Writes a string message to the connection.
		/// </summary>
		/// <param name="message">what to send over the socket</param>
		public void WriteString(string message) {
			// Encodes with the current Encoding (UTF-8 unless replaced); setting Encoding to null
			// makes this throw before anything is sent.
			this.InternalSend(_encoding.GetBytes(message));
			this._logger.Trace(Resources.LogSendingPacket1ToTCP0, this, message);
		}

		/// <summary>
		/// Frames with PacketSplitter when one is set, so WriteBytes and WriteString use the same
		/// framing; with a null splitter the bytes go out unframed.
		/// </summary>
		void InternalSend(byte[] b) {
			if (this.PacketSplitter != null) {
				b = this.PacketSplitter.FramePacket(b);
			}
			// Socket.Send blocks until the data is handed to the socket and throws SocketException
			// on failure, so a failed send skips the trace line in the caller.
			this.ClientSocket.Send(b);
		}
	}
}
