/*
 * Moves typed service messages across a TCP socket, with a listener on the accepting side and a
 * transport on each end. A connection starts with a handshake: the connecting side writes a hello
 * frame, and the accepting side answers with an acknowledge frame that holds a new connection id
 * and the send length. Only after that does each end create its chunked data send and receive
 * streams. SendMessage and GetMessage then carry one serialized object per call through those
 * streams. Control frames go directly over the shared network stream through WriteMessage and
 * ReadMessage, each beginning with a type code and a length.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Serialization.Implementation;

namespace Cognex.Telvaren.Remoting.Implementation
{
	/// <summary>
	/// Accepts IPv4 TCP connections on one endpoint and hands each back as a transport that has
	/// completed the accepting handshake. Pending and AcceptTransport throw
	/// InvalidOperationException until Start has opened the socket.
	/// </summary>
	public class TelvarenUaTcpListener
	{
		public TelvarenUaTcpListener(System.Net.IPEndPoint localEP)
		{
			_localEndPoint = localEP;
		}

		public bool Pending()
		{
			if (_socket == null) throw new InvalidOperationException();
			// A zero timeout returns at once; true means Accept in AcceptTransport has a
			// connection waiting.
			return _socket.Poll(0, SelectMode.SelectRead);
		}

		public void Start()
		{
			// Does nothing if already listening.
			if (_socket == null)
			{
				try
				{
					_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					_socket.Bind(_localEndPoint);
					// The backlog is Int16.MaxValue, 32767 pending connections.
					_socket.Listen(System.Int16.MaxValue);
				}
				catch {
					// Closes a socket that failed to bind or listen and clears the field, so Start
					// can be tried again.
					Stop();
					throw;
				}
			}
		}

		public void Stop()
		{
			if (_socket != null)
			{
				_socket.Close();
				// With the field null, Stop can be repeated without effect and Start can open a
				// new socket.
				_socket = null;
			}
		}

		public ITelvarenTransport AcceptTransport()
		{
			if (_socket == null) throw new InvalidOperationException();

			// Blocks until a client connects.
			Socket s = _socket.Accept();

			TelvarenUaTcpTransport transport;
			try
			{
				// Building the transport sits inside the try, so a failure there or in the
				// handshake also closes the accepted socket before rethrowing.
				transport = new TelvarenUaTcpTransport(s);
				transport.AcceptHandshake();
			}
			catch
			{
				s.Close();
				throw;
			}
			return transport;
		}

		private readonly System.Net.IPEndPoint _localEndPoint;
		private Socket _socket = null;

	}

	/// <summary>
	/// One end of a connection, built from a connected socket by Connect or by the listener, which
	/// then run the matching handshake. The data streams stay null until the handshake succeeds,
	/// and SendMessage, SendError and GetMessage lock on them, so they need a finished handshake.
	/// </summary>
	public class TelvarenUaTcpTransport : ITelvarenTransport
	{
		public const int DefaultPortNumber = 21897;

		private Socket _socket;
		private readonly Stream _networkStream;
		private TelvarenUaTcpDataSendStream _dataSendStream;
		private TelvarenUaTcpDataReceiveStream _dataReceiveStream;
		private readonly TelvarenBinaryReader _binaryReader;
		private readonly TelvarenBinaryWriter _binaryWriter;

		public static TelvarenUaTcpTransport Connect(string address)
		{
			TelvarenUrl url = new TelvarenUrl(address);

			// Rejects any scheme but telvaren.tcp before a socket is created.
			if (url.Scheme != "telvaren.tcp")
			{
				throw new TelvarenInvalidAddressException(address);
			}

			// A port of zero or less means DefaultPortNumber.
			int port = (url.Port <= 0)?DefaultPortNumber:url.Port;

			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			TelvarenUaTcpTransport transport;
			try
			{
				// IPAddress.Parse accepts a literal address only, so the host is not resolved as a
				// name.
				socket.Connect(new IPEndPoint(IPAddress.Parse(url.Host), port));

				transport = new TelvarenUaTcpTransport(socket);
				transport.ConnectHandshake(address);
			}
			catch
			{
				// Construction, connection and handshake failures all close the socket before
				// rethrowing; the transport is returned only after the try completes.
				socket.Close();
				throw;
			}
			return transport;
		}

		/// <summary>
		/// Guid.Empty until a handshake sets it, and again after Close.
		/// </summary>
		private Guid _connectionId = Guid.Empty;
		internal TelvarenUaTcpTransport(Socket socket)
		{
			_socket = socket;
			// The reader and writer share this stream, so control frames and data messages take
			// turns on one byte stream.
			_networkStream = new TelvarenNetworkStream(socket, 2000, 0);
			_binaryReader = new TelvarenBinaryReader(new System.IO.BinaryReader(_networkStream));
			_binaryWriter = new TelvarenBinaryWriter(new System.IO.BinaryWriter(_networkStream));
		}
		
		private void ConnectHandshake(string address)
		{
			TelvarenUaTcpMessageHello hello = new TelvarenUaTcpMessageHello(address);
			// The client requests the largest lengths, and the accepting side echoes them, so the
			// acknowledge sets the send length.
			hello.SendBufferLength = System.Int32.MaxValue;
			hello.ReceiveBufferLength = System.Int32.MaxValue;
			WriteMessage(hello);

			// After a disconnect frame, ReadMessage returns null with the transport already
			// closed, which also leads into the branch below.
			TelvarenUaTcpMessageAcknowledge acknowledge = ReadMessage() as TelvarenUaTcpMessageAcknowledge;

			if (acknowledge == null)
			{
				Close();
				throw new TelvarenCommunicationException("Connection request was not acnowledged");
			}

			_connectionId = acknowledge.ConnectionId;
			// The revised send length becomes the data message limit; the send stream throws if it
			// leaves no room after the header.
			_dataSendStream = new TelvarenUaTcpDataSendStream(_networkStream, acknowledge.RevisedSendBufferLength);
			_dataReceiveStream = new TelvarenUaTcpDataReceiveStream(_networkStream);
		}

		internal void AcceptHandshake()
		{
			// Any other frame, or null after a disconnect, aborts the connection with an
			// exception.
			TelvarenUaTcpMessageHello hello = ReadMessage() as TelvarenUaTcpMessageHello;

			if (hello == null)
			{
				Close();
				throw new TelvarenCommunicationException("No hello message received.");
			}

			// The accepting side creates the id, and the client copies it from this frame.
			TelvarenUaTcpMessageAcknowledge acknowledge = new TelvarenUaTcpMessageAcknowledge(System.Guid.NewGuid());
			acknowledge.RevisedReceiveBufferLength = hello.ReceiveBufferLength;
			// The echoed values are Int32.MaxValue for a client from ConnectHandshake, and the
			// send stream then limits its buffer to 5000 bytes.
			acknowledge.RevisedSendBufferLength = hello.SendBufferLength;
			_connectionId = acknowledge.ConnectionId;

			// Created before the acknowledge is written, so data following it can be read.
			_dataSendStream = new TelvarenUaTcpDataSendStream(_networkStream, acknowledge.RevisedSendBufferLength);
			_dataReceiveStream = new TelvarenUaTcpDataReceiveStream(_networkStream);

			WriteMessage(acknowledge);
		}

		public bool Connected
		{
			get { return _socket != null && _socket.Connected; }
		}

		public void Close()
		{
			if (_socket != null)
			{
				// The disconnect frame is attempted only on a connected socket, and a send failure
				// is ignored so shutdown and close still happen.
				if (_socket.Connected)
				{
					try
					{
						WriteMessage(new TelvarenUaTcpMessageDisconnect(_connectionId));
					}
					catch {
					}

					_connectionId = Guid.Empty;
					_socket.Shutdown(SocketShutdown.Both);
				}

				_socket.Close();
				// Makes Connected false and a second Close a no-op.
				_socket = null;
			}
		}

		public Guid ConnectionID
		{
			get { return _connectionId; }
		}

		public void SendMessage(ITelvarenTransportMessage message)
		{
			// The send-stream lock keeps one message's data chunks together; SendError uses the
			// same lock, so its frame cannot fall between them.
			lock (_dataSendStream)
			{
				// Throws InvalidOperationException if another message is still open.
				_dataSendStream.BeginSendServiceMessage(_connectionId, message.RequestId);

				try
				{
					TelvarenBinaryWriter writer = new TelvarenBinaryWriter(new System.IO.BinaryWriter(_dataSendStream));
					// The send stream splits these bytes into data messages carrying this
					// connection id and request id.
					writer.WriteTypedObject(message);
				}
				catch (System.Exception e)
				{
					TelvarenTrace.TraceError("Unexpected exception while sending a service message\n" + e.ToString());

					// send an abort message and stop sending a service message.
					try
					{
						// Writes the final complete data message and then an abort frame with this
						// request id. Failures are ignored, so the caller gets the original
						// exception.
						_dataSendStream.Flush();
						_dataSendStream.EndSendServiceMessage();
						WriteMessage(new TelvarenUaTcpMessageAbort(_connectionId, message.RequestId));
					}
					catch {
					}

					throw;
				}

				// Marks the last data message complete, writes it and flushes the network stream.
				_dataSendStream.EndSendServiceMessage();
			}
		}

		public void SendError(int requestId, int statusCode)
		{
			lock (_dataSendStream)
			{
				WriteMessage(new TelvarenUaTcpMessageError(_connectionId, requestId, statusCode));
			}
		}

		public ITelvarenTransportMessage GetMessage(bool wait)
		{
			// Only one reader consumes frames at a time.
			lock (_dataReceiveStream)
			{
				if (!Connected)
				{
					return null;
				}

				// only read the message if there is data available.
				if (!wait)
				{
					// When not waiting, zero available bytes returns null instead of blocking in
					// ReadMessage.
					if (_socket.Available == 0)
						return null;
				}

				object message = ReadMessage();

				// an ignorable message.
				if (!(message is TelvarenUaTcpDataMessageHeader))
				{
					// Hello, acknowledge, abort and error frames, and the null after a disconnect,
					// are read and discarded, so null does not say which arrived.
					return null;
				}

				try
				{
					TelvarenBinaryReader reader = new TelvarenBinaryReader(new System.IO.BinaryReader(_dataReceiveStream));
					object obj = reader.ReadTypedObject();
					_dataReceiveStream.EndReceiveServiceMessage();
					// A result that is not an ITelvarenTransportMessage comes back as null.
					return obj as ITelvarenTransportMessage;
				}
				catch
				{
					// The exception passes on unchanged, and EndReceiveServiceMessage is not
					// called.
					throw;
				}
			}
		}

		#region TelvarenUaTransportMessage
		private object ReadMessage()
		{
			// Every frame opens with a 4-byte type code, consumed before the switch.
			int messageType = _binaryReader.RawBinaryReader.ReadInt32();

			switch (messageType)
			{
				case 1129595221:
				case 1196704085:
				{
					// These two codes are data messages; the receive stream reads the rest of the
					// header, given the code already taken.
					TelvarenUaTcpDataMessageHeader header = _dataReceiveStream.BeginReceiveServiceMessage(messageType);
					return header;
				}

				case TelvarenUaTcpMessageHello.Signature:
				{
					return new TelvarenUaTcpMessageHello(_binaryReader.RawBinaryReader);
				}

				case TelvarenUaTcpMessageAcknowledge.Signature:
				{
					return new TelvarenUaTcpMessageAcknowledge(_binaryReader.RawBinaryReader);
				}

				case TelvarenUaTcpMessageDisconnect.Signature:
				{
					// The length and 16-byte Guid are read only to remove the frame; the transport
					// is then closed and null returned.
					_binaryReader.RawBinaryReader.ReadInt32();
					_binaryReader.RawBinaryReader.ReadBytes(16);
					Close();
					return null;
				}

				case TelvarenUaTcpMessageAbort.Signature:
				{
					return new TelvarenUaTcpMessageAbort(_binaryReader.RawBinaryReader);
				}

				case TelvarenUaTcpMessageError.Signature:
				{
					return new TelvarenUaTcpMessageError(_binaryReader.RawBinaryReader);
				}
			}

			// After an unknown code the next frame cannot be located, so reading stops with an
			// exception.
			throw new TelvarenCommunicationException("Unrecognized message type received UA TCP transport");
		}

		private void WriteMessage(TelvarenUaTcpMessage msg)
		{
			// Takes no lock itself; SendMessage and SendError call it under the send lock, while
			// the handshakes and Close do not.
			msg.Write(_binaryWriter.RawBinaryWriter);
			_binaryWriter.Flush();
		}

		/// <summary>
		/// Base of the control frames: a type code and a length, followed by subclass fields.
		/// </summary>
		internal abstract class TelvarenUaTcpMessage
		{
			public int MessageType;
			public int Length;

			protected TelvarenUaTcpMessage(int messageType, int extraLength)
			{
				MessageType = messageType;
				// The added 8 matches the two 4-byte fields that Write emits first.
				Length = extraLength + 8;
			}

			protected TelvarenUaTcpMessage(int messageType, BinaryReader reader)
			{
				MessageType = messageType;
				// ReadMessage already consumed the type code, so only the length is read here; it
				// is stored but not used to check or skip.
				Length = reader.ReadInt32();
			}

			public virtual void Write(BinaryWriter writer)
			{
				writer.Write(MessageType);
				writer.Write(Length);
			}
		}

		class TelvarenUaTcpMessageHello : TelvarenUaTcpMessage
		{
			public const int Signature = 1213481301;
			/// <summary>
			/// Sent as 1 and overwritten on reading; Lifetime is never set when sending, so it goes
			/// out as 0.
			/// </summary>
			public readonly int Version = 1;
			public System.Guid ConnectionId = System.Guid.Empty;
			public readonly int Lifetime;
			public int SendBufferLength;
			public int ReceiveBufferLength;
			public readonly string Endpoint;

			public TelvarenUaTcpMessageHello(string endpoint)
				:
				base(Signature, 20 + TelvarenBinaryFormatter.GetEncodedLength(endpoint))
			{
				// Length is 28 plus the encoded length of the endpoint.
				Endpoint = endpoint;
			}

			public TelvarenUaTcpMessageHello(BinaryReader reader)
				:
				base(Signature, reader)
			{
				Version = reader.ReadInt32();
				ConnectionId = new System.Guid(reader.ReadBytes(16));
				Lifetime = reader.ReadInt32();
				SendBufferLength = reader.ReadInt32();
				ReceiveBufferLength = reader.ReadInt32();
				Endpoint = TelvarenBinaryReader.ReadStringData(reader);
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write(writer);
				writer.Write(Version);
				// Guid.Empty when sent, because the acknowledge supplies the id.
				writer.Write(ConnectionId.ToByteArray());
				writer.Write(Lifetime);
				writer.Write(SendBufferLength);
				writer.Write(ReceiveBufferLength);
				TelvarenBinaryWriter.WriteStringData(writer, Endpoint);
			}
		}

		class TelvarenUaTcpMessageAcknowledge : TelvarenUaTcpMessage
		{
			public const int Signature = 1096040789;
			public System.Guid ConnectionId;
			public readonly int RevisedLifetime;
			public readonly string AlternateEndpoint;
			/// <summary>
			/// AcceptHandshake overwrites both lengths, so these defaults apply only without that
			/// step.
			/// </summary>
			public int RevisedSendBufferLength = 10000;
			public int RevisedReceiveBufferLength = 10000;

			public TelvarenUaTcpMessageAcknowledge(Guid connectionId)
				:
				base(Signature, 20 + TelvarenBinaryFormatter.GetEncodedLength(null))
			{
				// RevisedLifetime and AlternateEndpoint are sent as their defaults, 0 and null.
				ConnectionId = connectionId;
			}

			public TelvarenUaTcpMessageAcknowledge(BinaryReader reader)
				:
				base(Signature, reader)
			{
				ConnectionId = new System.Guid(reader.ReadBytes(16));
				RevisedLifetime = reader.ReadInt32();
				RevisedSendBufferLength = reader.ReadInt32();
				RevisedReceiveBufferLength = reader.ReadInt32();
				AlternateEndpoint = TelvarenBinaryReader.ReadStringData(reader);
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write(writer);
				writer.Write(ConnectionId.ToByteArray());
				writer.Write(RevisedLifetime);
				writer.Write(RevisedSendBufferLength);
				writer.Write(RevisedReceiveBufferLength);
				TelvarenBinaryWriter.WriteStringData(writer, AlternateEndpoint);
			}
		}

		class TelvarenUaTcpMessageDisconnect : TelvarenUaTcpMessage
		{
			public const int Signature = 1146372437;
			public System.Guid ConnectionId;

			public TelvarenUaTcpMessageDisconnect(Guid connectionId)
				:
				base(Signature, 8)
			{
				ConnectionId = connectionId;
			}

			public TelvarenUaTcpMessageDisconnect(BinaryReader reader) : base(Signature, reader)
			{
				ConnectionId = new System.Guid(reader.ReadBytes(8));
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write(writer);
				writer.Write(ConnectionId.ToByteArray());
			}
		}

		/// <summary>
		/// Written by SendMessage after a failed serialization, carrying that message's request id.
		/// </summary>
		class TelvarenUaTcpMessageAbort : TelvarenUaTcpMessage
		{
			public const int Signature = 1095582037;
			public System.Guid ConnectionId;
			public readonly int RequestId;

			public TelvarenUaTcpMessageAbort(Guid connectionId, int requestId) : base(Signature, 12)
			{
				ConnectionId = connectionId;
				RequestId = requestId;
			}

			public TelvarenUaTcpMessageAbort(BinaryReader reader) : base(Signature, reader)
			{
				ConnectionId = new System.Guid(reader.ReadBytes(16));
				RequestId = reader.ReadInt32();
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write(writer);
				writer.Write(ConnectionId.ToByteArray());
				writer.Write(RequestId);
			}
		}

		/// <summary>
		/// Written by SendError; GetMessage drops it when received, like the other control frames.
		/// </summary>
		class TelvarenUaTcpMessageError : TelvarenUaTcpMessage
		{
			public const int Signature = 1162690901;
			public System.Guid ConnectionId;
			public readonly int RequestId;
			public readonly int StatusCode;

			public TelvarenUaTcpMessageError(Guid connectionId, int requestId, int statusCode) : base(Signature, 16)
			{
				ConnectionId = connectionId;
				RequestId = requestId;
				StatusCode = statusCode;
			}

			public TelvarenUaTcpMessageError(BinaryReader reader) : base(Signature, reader)
			{
				ConnectionId = new System.Guid(reader.ReadBytes(16));
				RequestId = reader.ReadInt32();
				StatusCode = reader.ReadInt32();
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write(writer);
				writer.Write(ConnectionId.ToByteArray());
				writer.Write(RequestId);
				// The body is Guid, request id and status code, in the order the reading
				// constructor reads them.
				writer.Write(StatusCode);
			}
		}
		#endregion
	}
}
