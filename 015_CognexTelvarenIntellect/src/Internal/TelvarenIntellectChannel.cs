using System;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;

namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Base TCP command channel to the sensor. Every request/response exchange takes _syncCommands
	/// so that one command's request and reply are never interleaved with another's.
	/// </summary>
	internal class TelvarenIntellectChannel : IDisposable
	{
		// MEMBER VARIABLES
		private readonly object _syncCommands = new object();
		private string _channelHeader;
		private TelvarenIntellectSocket _systemSocket;
		private TelvarenIntellectBinaryWriter _request;
		private TelvarenIntellectBinaryReader _response;
		/// <summary>
		/// Milliseconds sent to the sensor by SetTerminalTimeout after connecting; 30000 is 30
		/// seconds.
		/// </summary>
		private const int _terminalTimeoutPeriod = 30000;
		private bool _isDisposed;
		public const int IntellectDefaultPort = 3246;

		// CONSTRUCTORS
		public TelvarenIntellectChannel()
		{ }

		// PROPERTIES

		protected string ChannelName
		{
			get
			{
				return _channelHeader;
			}
			set
			{
				_channelHeader = value;
			}
		}

		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}

		public IPAddress IPAddress
		{
			get
			{
				try
				{
					// Throws NullReferenceException before Connect or after Dispose, since
					// _systemSocket is null then; the catch below turns that into a communication
					// error.
					IPEndPoint remoteIPEndpoint = (IPEndPoint)_systemSocket.RemoteEndPoint;
					return remoteIPEndpoint.Address;
				}
				catch (Exception exception)
				{
					if (exception is SocketException || exception is ObjectDisposedException || exception is NullReferenceException)
					{
						throw new TelvarenCommunicationException(exception);
					}
					throw;
				}
			}
		}


		// PROTECTED PROPERTIES
		protected TelvarenIntellectBinaryWriter Request
		{
			get
			{
				return _request;
			}
		}

		protected TelvarenIntellectBinaryReader Response
		{
			get
			{
				return _response;
			}
		}

		protected object SyncCommands
		{
			get
			{
				return _syncCommands;
			}
		}

		// METHODS
		public virtual void Connect(IPAddress ipAddress)
		{
			Connect(ipAddress, IntellectDefaultPort);
		}

		public virtual void Connect(IPAddress ipAddress, int port)
		{
			ThrowIfDisposed();

			try
			{
				// A channel connects once. Dispose does not make it reusable, because
				// ThrowIfDisposed rejects it first.
				if (_systemSocket != null)
				{
					string exceptionString = TelvarenIntellectResources.Text(TelvarenIntellectException.Operation_Connect);
					throw new InvalidOperationException(exceptionString);
				}

				var endPoint = new IPEndPoint(ipAddress, port);

				_systemSocket = new TelvarenIntellectSocket(AddressFamily.InterNetwork,
					SocketType.Stream, ProtocolType.Tcp);
				// Connect timeout of 10000 ms.
				_systemSocket.Connect(endPoint, 10000);
				_request = new TelvarenIntellectBinaryWriter(_systemSocket);
				_response = new TelvarenIntellectBinaryReader(_systemSocket);
				// The sensor sends a connection header first, and it must be read before any
				// command is sent so that it is not taken for a reply.
				lock (_syncCommands)
				{
					_channelHeader = _response.ReceiveConnectionHeader();                  
				}                

				// With a debugger attached the terminal timeout is not sent, so stopping at a
				// breakpoint does not let the sensor drop the link.
				if (!Debugger.IsAttached)
				{
					SetTerminalTimeout(_terminalTimeoutPeriod);
				}
			}
			catch (SocketException exception)
			{
				CloseSocket();
				string text = TelvarenIntellectResources.Text(TelvarenIntellectException.Comm_Connect);
				throw new TelvarenCommunicationException(text, exception);
			}
			catch (ObjectDisposedException exception)
			{
				CloseSocket();
				string text = TelvarenIntellectResources.Text(TelvarenIntellectException.Comm_Timeout);
				throw new TelvarenCommunicationException(text, exception);
			}
		}

		public void SetTerminalTimeout(int timeout)
		{
			lock (_syncCommands)
			{
				// 'T','O' plus a 32-bit timeout; the call blocks until the end reply arrives.
				InitializeBothBuffers('T');
				_request.WriteUInt8('O');
				_request.WriteInt32(timeout);
				Request.Send();
				_response.ReceiveEndReply();  
			}
		}

		/// <summary>
		/// Resets only the request side, for commands whose reply is not read here.
		/// </summary>
		protected void InitializeRequestBuffer(char commandType)
		{
			lock (_syncCommands)
			{
				Request.ClearBuffer();
				Request.WriteUInt8(commandType);
			}
		}

		/// <summary>
		/// Also clears the response buffer and records the command type, so the next reply is
		/// matched to this command.
		/// </summary>
		protected void InitializeBothBuffers(char commandType)
		{
			lock (_syncCommands)
			{
				Request.ClearBuffer();
				Request.WriteUInt8(commandType);
				Response.ClearBuffer();
				Response.CommandType = commandType;
			}
		}

		protected void ThrowIfDisposed()
		{
			if (_isDisposed)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
		}

		private void CloseSocket()
		{
			if (_systemSocket != null)
			{
				_systemSocket.Close();
				_systemSocket = null;
			}
		}

		public virtual void Dispose()
		{
			// Recursive Dispose can happen, because this method can be called
			// through othe cleanup method like Marshal.ThrowExceptionForHR.  So,
			// simply return from the recursive call.
			if (_isDisposed)
			{
				return;
			}
			// Set before the socket is shut down so a recursive call returns at once.
			_isDisposed = true;

			try
			{
				// Shutdown the socket at the very start of cleanup so that
				// it won't cause trouble for the sync methods
				if (_systemSocket != null)
				{
					// The socket is shut down here and closed in the finally block below.
					_systemSocket.Shutdown(SocketShutdown.Both);
				}
			}
			catch (SocketException)
			{
				// Just ignore socket exceptions here.  They are expected since the other
				// side of this socket may be closed for a number of reasons (e.g. the
				// Intellect has rebooted or the user disconnected it).
			}
			catch (ObjectDisposedException)
			{
				// If the socket is already disposed, ignore it.
			}
			finally
			{
				CloseSocket();
			}
		}
	}
}
