/*
 * Carries request and response messages over one TCP connection, framed as control messages
 * (hello, acknowledge, disconnect, abort, error) and service-message data headers, each starting
 * with an Int32 type code. A client builds a transport through Connect, which sends hello and
 * waits for acknowledge. A server gets one from the listener, whose AcceptHandshake answers hello
 * with acknowledge and a new connection id. Both handshakes create the data send and receive
 * streams, so SendMessage, SendError and GetMessage need a finished handshake. ReadMessage
 * dispatches incoming type codes, while WriteMessage writes control messages straight to the
 * shared network stream.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.IO;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Serialization;
using Cognex.Telvaren.Serialization.Implementation;
using Cognex.Telvaren.Remoting.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.Remoting.Implementation
{
	public class TelvarenUaTcpTransport : ITelvarenTransport
	{
		private Socket						_socket;
		private readonly Stream				_networkStream;
		private TelvarenUaTcpDataSendStream		_dataSendStream;
		private TelvarenUaTcpDataReceiveStream	_dataReceiveStream;
		private readonly TelvarenBinaryReader	_binaryReader;
		private readonly TelvarenBinaryWriter	_binaryWriter;

		/// <summary>
		/// Accepts only the telvaren.tcp scheme, and a Port of 0 or less falls back to
		/// DefaultPortNumber (21897). The host goes through IPAddress.Parse, so it must be a
		/// literal IPv4 address rather than a name to look up.
		/// </summary>
		public static TelvarenUaTcpTransport Connect(string address)
		{
			TelvarenUrl url = new TelvarenUrl(address);
			if (url.Scheme != "telvaren.tcp")
			{
				throw new Cognex.Telvaren.Exceptions.TelvarenInvalidAddressException(address);
			}
			int portNumber = url.Port <= 0 ? DefaultPortNumber : url.Port;

			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				socket.Connect(new IPEndPoint(IPAddress.Parse(url.Host), portNumber));
				TelvarenUaTcpTransport transport = new TelvarenUaTcpTransport(socket);
				transport.ConnectHandshake(address);
				return transport;
			}
			catch
			{
				socket.Close();
				throw;
			}
		}

		public const int DefaultPortNumber = 21897;

		private Guid	_connectionId = Guid.Empty;

		/// <summary>
		/// The reader and writer share one network stream, and the data send and receive streams
		/// stay null until a handshake sets them up.
		/// </summary>
		internal TelvarenUaTcpTransport(Socket socket)
		{
			_socket = socket;
			_networkStream = new TelvarenNetworkStream(socket, 2000, 0);
			_binaryReader = new TelvarenBinaryReader(new BinaryReader(_networkStream));
			_binaryWriter = new TelvarenBinaryWriter(new BinaryWriter(_networkStream));
		}

		private void ConnectHandshake(string address)
		{
			TelvarenUaTcpMessageHello hello = new TelvarenUaTcpMessageHello(address);
			// The client asks for the largest buffer lengths, and the acknowledge's revised send
			// length then sizes the data send stream.
			hello.SendBufferLength = int.MaxValue;
			hello.ReceiveBufferLength = int.MaxValue;
			WriteMessage(hello);;

			TelvarenUaTcpMessageAcknowledge	ack = ReadMessage() as TelvarenUaTcpMessageAcknowledge;
			// Any other reply fails the connection, including the null that ReadMessage returns
			// after a disconnect.
			if (ack == null)
			{
				Close();
				throw new TelvarenCommunicationException("Connection request was not acnowledged");
			}

			_connectionId = ack.ConnectionId;
			_dataSendStream = new TelvarenUaTcpDataSendStream(_networkStream, ack.RevisedSendBufferLength);
			_dataReceiveStream = new TelvarenUaTcpDataReceiveStream(_networkStream);
		}

		internal void AcceptHandshake()
		{
			TelvarenUaTcpMessageHello	hello = ReadMessage() as TelvarenUaTcpMessageHello;
			if (hello == null)
			{
				Close();
				throw new TelvarenCommunicationException("No hello message received.");
			}
			// The server echoes the client's requested buffer lengths unchanged and issues a fresh
			// connection id.
			TelvarenUaTcpMessageAcknowledge	ack = new TelvarenUaTcpMessageAcknowledge(Guid.NewGuid());
			ack.RevisedReceiveBufferLength = hello.ReceiveBufferLength;
			ack.RevisedSendBufferLength = hello.SendBufferLength;
			_connectionId = ack.ConnectionId;
			_dataSendStream = new TelvarenUaTcpDataSendStream(_networkStream, ack.RevisedSendBufferLength);
			_dataReceiveStream = new TelvarenUaTcpDataReceiveStream(_networkStream);
			WriteMessage(ack);
		}

		#region ITelvarenTransport Members

		public bool Connected
		{
			get { return _socket != null && _socket.Connected;}
		}

		/// <summary>
		/// A disconnect message is attempted only while the socket is still connected. A failed
		/// send is ignored so that shutdown and close still run. Setting _socket to null makes
		/// Connected false and turns later Close calls into no-ops.
		/// </summary>
		public void Close()
		{
			if (_socket != null)
			{
				if (_socket.Connected)
				{
					try
					{
						WriteMessage(new TelvarenUaTcpMessageDisconnect(_connectionId));
					}
					catch
					{
					}
					_connectionId = Guid.Empty;
					_socket.Shutdown(SocketShutdown.Both);
				}
				_socket.Close();
				_socket = null;
			}
		}

		public Guid ConnectionID
		{
			get { return _connectionId; }
		}

		public void SendMessage(
			ITelvarenTransportMessage	message
			)
		{
			// Locking the send stream serialises whole service messages from different threads so
			// their bytes do not interleave. SendError takes the same lock.
			lock (_dataSendStream)
			{
				// Begin and End bracket the serialised object so the send stream frames it under
				// this connection id and request id.
				_dataSendStream.BeginSendServiceMessage(_connectionId, message.RequestId);
				try
				{
					TelvarenBinaryWriter writer = new TelvarenBinaryWriter(new BinaryWriter(_dataSendStream));
					writer.WriteTypedObject(message);
				}
				catch(Exception e)
				{
					TelvarenTrace.TraceError("Unexpected exception while sending a service message\n" + e.ToString());
					try
					{
						_dataSendStream.Flush();
						_dataSendStream.EndSendServiceMessage();
						WriteMessage(new TelvarenUaTcpMessageAbort(_connectionId, message.RequestId));
					}
					catch
					{
					}
					throw;
				}
				_dataSendStream.EndSendServiceMessage();
			}
		}

		public void SendError(
			int	requestId,
			int	statusCode
			)
		{
			lock (_dataSendStream)
			{
				WriteMessage(new TelvarenUaTcpMessageError(_connectionId, requestId, statusCode));
			}
		}

		public ITelvarenTransportMessage GetMessage(
			bool wait
			)
		{
			// Reads from different threads are serialised on the receive stream.
			lock (_dataReceiveStream)
			{
				if (!this.Connected)
				{
					return null;
				}
				// With wait false, this returns null at once when no bytes are buffered, so
				// polling callers do not block.
				if (!wait && _socket.Available == 0)
				{
					return null;
				}
				// Only a data header leads to a service message. Control messages such as abort or
				// error, and the null returned after a disconnect, make this return null.
				if (ReadMessage() is TelvarenUaTcpDataMessageHeader)
				{
					try
					{
						TelvarenBinaryReader reader = new TelvarenBinaryReader(new BinaryReader(_dataReceiveStream));
						ITelvarenTransportMessage msg = reader.ReadTypedObject() as ITelvarenTransportMessage;
						// The service message is ended after its object is read, so the receive
						// stream is ready for the next header.
						_dataReceiveStream.EndReceiveServiceMessage();
						return msg;
					}
					catch
					{
						throw;
					}
				}
				return null;
			}
		}

		#endregion

		#region private/internal demmbers

		private object ReadMessage()
		{
			// The frame's type code is consumed here. Control message constructors then read their
			// own length and fields, while the two data codes hand off to the receive stream.
			int messageType = _binaryReader.RawBinaryReader.ReadInt32();
			switch (messageType)
			{
			case 1129595221:
			case 1196704085:
				return _dataReceiveStream.BeginReceiveServiceMessage(messageType);
			case TelvarenUaTcpMessageHello.Signature:
				return new TelvarenUaTcpMessageHello(_binaryReader.RawBinaryReader);
			case TelvarenUaTcpMessageAcknowledge.Signature:
				return new TelvarenUaTcpMessageAcknowledge(_binaryReader.RawBinaryReader);
			case TelvarenUaTcpMessageDisconnect.Signature:
				// The disconnect body is read so the stream stays aligned, then the connection is
				// closed.
				new TelvarenUaTcpMessageDisconnect(_binaryReader.RawBinaryReader);
				Close();
				return null;
			case TelvarenUaTcpMessageAbort.Signature:
				return new TelvarenUaTcpMessageAbort(_binaryReader.RawBinaryReader);
			case TelvarenUaTcpMessageError.Signature:
				return new TelvarenUaTcpMessageError(_binaryReader.RawBinaryReader);
			default:
				throw new TelvarenCommunicationException("Unrecognized message type received UA TCP transport");
			}
		}

		private void WriteMessage(
			TelvarenUaTcpMessage	msg
			)
		{
			// Control messages bypass the data send stream and are flushed at once.
			msg.Write(_binaryWriter.RawBinaryWriter);
			_binaryWriter.Flush();
		}

		#endregion

		#region message types

		/// <summary>
		/// Base of every control message. Write emits the type code and then Length. The reading
		/// constructor expects ReadMessage to have already consumed the type code, so it reads only
		/// Length.
		/// </summary>
		internal abstract class TelvarenUaTcpMessage
		{
			public int		MessageType;
			public int		Length;
			
			protected TelvarenUaTcpMessage(
				int	messageType,
				int extraLength
				)
			{
				MessageType = messageType;
				// Length also counts the 8-byte header. An error message declares 8 + 4 + 4 = 16
				// extra bytes, so its Length is 24.
				Length = extraLength + UaTransportMessageHeaderLength;
			}

			protected TelvarenUaTcpMessage(
				int				messageType,
				BinaryReader	reader
				)
			{
				MessageType = messageType;
				Length = reader.ReadInt32();
			}

			public virtual void Write(BinaryWriter writer)
			{
				writer.Write(MessageType);
				writer.Write(Length);
			}

			private const int UaTransportMessageHeaderLength = 8;
		}

		class TelvarenUaTcpMessageHello : TelvarenUaTcpMessage
		{
			public const int					Signature = 1213481301;
			public readonly int					Version = 1;
			public Guid							ConnectionId = Guid.Empty;
			public readonly int					Lifetime;
			public int							SendBufferLength;
			public int							ReceiveBufferLength;
			public readonly string				Endpoint;

			public TelvarenUaTcpMessageHello(
				string endpoint
				) : base(Signature,
					20 +
					TelvarenBinaryFormatter.GetEncodedLength(endpoint)
					)
			{
				this.Endpoint = endpoint;
			}

			public TelvarenUaTcpMessageHello(
				BinaryReader	reader
				) : base(Signature, reader)
			{
				// The fields are read in the same order Write emits them after the header.
				Version = reader.ReadInt32();
				ConnectionId = new Guid(reader.ReadBytes(16));
				Lifetime = reader.ReadInt32();
				this.SendBufferLength = reader.ReadInt32();
				this.ReceiveBufferLength = reader.ReadInt32();
				this.Endpoint = TelvarenBinaryReader.ReadStringData(reader);
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write (writer);
				writer.Write(Version);
				writer.Write(ConnectionId.ToByteArray());
				writer.Write(Lifetime);
				writer.Write(SendBufferLength);
				writer.Write(ReceiveBufferLength);
				TelvarenBinaryWriter.WriteStringData(writer, Endpoint);
			}
		}

		class TelvarenUaTcpMessageAcknowledge : TelvarenUaTcpMessage
		{
			public const int					Signature = 1096040789;
			public Guid							ConnectionId;
			public readonly int					RevisedLifetime;
			/// <summary>
			/// These defaults of 10000 hold only until set, and both the reading constructor and
			/// AcceptHandshake overwrite them.
			/// </summary>
			public int							RevisedSendBufferLength = 10000;
			public int							RevisedReceiveBufferLength = 10000;
			public readonly string				AlternateEndpoint;

			public TelvarenUaTcpMessageAcknowledge(
				Guid	connectionId
				) : base(Signature,
					20 +
					TelvarenBinaryFormatter.GetEncodedLength((string)null)
					)
			{
				this.ConnectionId = connectionId;
			}

			public TelvarenUaTcpMessageAcknowledge(
				BinaryReader	reader
				) : base(Signature, reader)
			{
				this.ConnectionId = new Guid(reader.ReadBytes(16));
				this.RevisedLifetime = reader.ReadInt32();
				this.RevisedSendBufferLength = reader.ReadInt32();
				this.RevisedReceiveBufferLength = reader.ReadInt32();
				this.AlternateEndpoint = TelvarenBinaryReader.ReadStringData(reader);
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write (writer);
				writer.Write(this.ConnectionId.ToByteArray());
				writer.Write(this.RevisedLifetime);
				writer.Write(this.RevisedSendBufferLength);
				writer.Write(this.RevisedReceiveBufferLength);
				TelvarenBinaryWriter.WriteStringData(writer, this.AlternateEndpoint);
			}
		}

		class TelvarenUaTcpMessageDisconnect : TelvarenUaTcpMessage
		{
			public const int					Signature = 1146372437;
			public Guid							ConnectionId;

			public TelvarenUaTcpMessageDisconnect(
				Guid	connectionId
				) : base(Signature,
					sizeof(Int64)		//token
					)
			{
				ConnectionId = connectionId;
			}

			public TelvarenUaTcpMessageDisconnect(
				BinaryReader	reader
				) : base(Signature, reader)
			{
				ConnectionId = new Guid(reader.ReadBytes(16));
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write (writer);
				writer.Write(ConnectionId.ToByteArray());
			}
		}

		class TelvarenUaTcpMessageAbort : TelvarenUaTcpMessage
		{
			public const int					Signature = 1095582037;
			public Guid							ConnectionId;
			public readonly int					RequestId;

			public TelvarenUaTcpMessageAbort(
				Guid	connectionId,
				int		requestId
				) : base(Signature,
					sizeof(Int64) +		//token
					sizeof(int)
					)
			{
				ConnectionId = connectionId;
				RequestId = requestId;
			}

			public TelvarenUaTcpMessageAbort(
				BinaryReader	reader
				) : base(Signature, reader)
			{
				ConnectionId = new Guid(reader.ReadBytes(16));
				RequestId = reader.ReadInt32();
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write (writer);
				writer.Write(ConnectionId.ToByteArray());
				writer.Write(RequestId);
			}
		}

		class TelvarenUaTcpMessageError : TelvarenUaTcpMessage
		{
			public const int					Signature = 1162690901;
			public Guid							ConnectionId;
			public readonly int					RequestId;
			public readonly int					StatusCode;

			public TelvarenUaTcpMessageError(
				Guid	connectionId,
				int		requestId,
				int		statusCode
				) : base(Signature,
					sizeof(Int64) +		//token
					sizeof(int) +
					sizeof(int)
					)
			{
				ConnectionId = connectionId;
				RequestId = requestId;
				StatusCode = statusCode;
			}

			public TelvarenUaTcpMessageError(
				BinaryReader	reader
				) : base(Signature, reader)
			{
				ConnectionId = new Guid(reader.ReadBytes(16));
				RequestId = reader.ReadInt32();
				StatusCode = reader.ReadInt32();
			}

			public override void Write(BinaryWriter writer)
			{
				base.Write(writer);
				writer.Write(ConnectionId.ToByteArray());
				writer.Write(RequestId);
				writer.Write(StatusCode);
			}
		}
		#endregion
	}
}
