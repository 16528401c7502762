/*
 * Opens an IPv4 TCP listening socket on a fixed endpoint and turns each accepted connection into a
 * transport whose server-side handshake has finished. Start must run before Pending or
 * AcceptTransport, or they throw InvalidOperationException.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Remoting.Implementation
{
	public class TelvarenUaTcpListener
	{
		private readonly IPEndPoint _localEndPoint;
		private Socket _socket;

		public TelvarenUaTcpListener(
			IPEndPoint	localEP
			)
		{
			_localEndPoint = localEP;
		}

		public bool Pending()
		{
			if (_socket == null)
			{
				throw new InvalidOperationException();
			}
			// A zero-microsecond poll returns at once, and readability means a connection is
			// waiting.
			return _socket.Poll(0, SelectMode.SelectRead);
		}

		public void Start()
		{
			if (_socket == null)
			{
				try
				{
					_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					_socket.Bind(_localEndPoint);
					_socket.Listen(32767);
				}
				catch
				{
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
				_socket = null;
			}
		}

		public ITelvarenTransport AcceptTransport()
		{
			if (_socket == null)
			{
				throw new InvalidOperationException();
			}
			Socket s = _socket.Accept();
			TelvarenUaTcpTransport transport;
			try
			{
				transport = new TelvarenUaTcpTransport(s);
				transport.AcceptHandshake();
			}
			catch
			{
				// The caller never receives the socket if the handshake throws, so it is closed
				// here.
				s.Close();
				throw;
			}
			return transport;
		}
	}
}
