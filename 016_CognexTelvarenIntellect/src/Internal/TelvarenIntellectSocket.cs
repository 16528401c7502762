using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Socket whose connect, send and receive calls give up after a maximum time.
	/// </summary>
	internal class TelvarenIntellectSocket : Socket
	{
		/// <summary>
		/// Socket error code for a connection that timed out.
		/// </summary>
		private const int TimedOut = 10060;

		public TelvarenIntellectSocket(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType)
			: base(addressFamily, socketType, protocolType)
		{
		}

		/// <summary>
		/// Connects to the remote end point, waiting at most <paramref name="maxTime"/> milliseconds.
		/// </summary>
		public void Connect(EndPoint remoteEP, int maxTime)
		{
			// Wait forever while debugging.
			if (Debugger.IsAttached)
				maxTime = -1;

			IAsyncResult result = BeginConnect(remoteEP, null, null);
			if (!result.AsyncWaitHandle.WaitOne(maxTime, false))
				throw new SocketException(TimedOut);

			EndConnect(result);
		}

		/// <summary>
		/// Sends data once the socket is writable, waiting at most <paramref name="maxTime"/> milliseconds.
		/// </summary>
		public int Send(byte[] buffer, int offset, int size, SocketFlags socketFlags, int maxTime)
		{
			if (Debugger.IsAttached)
				maxTime = -1;

			// Poll takes microseconds, so the millisecond limit is scaled by 1000; a limit of -1
			// stays negative and makes Poll wait indefinitely.
			if (!Poll(maxTime * 1000, SelectMode.SelectWrite))
				throw new SocketException(TimedOut);

			// Forwards to the Socket overload with no time limit, since writability was already
			// confirmed above.
			return Send(buffer, offset, size, socketFlags);
		}

		/// <summary>
		/// Overload starting at offset zero; the same millisecond limit applies.
		/// </summary>
		public int Send(byte[] buffer, int size, SocketFlags socketFlags, int maxTime)
		{
			return Send(buffer, 0, size, socketFlags, maxTime);
		}

		public int Send(byte[] buffer, SocketFlags socketFlags, int maxTime)
		{
			// Sends the whole buffer; a null buffer throws here before any wait.
			return Send(buffer, buffer.Length, socketFlags, maxTime);
		}

		public int Send(byte[] buffer, int maxTime)
		{
			return Send(buffer, SocketFlags.None, maxTime);
		}

		/// <summary>
		/// Receives data once the socket is readable, waiting at most <paramref name="maxTime"/> milliseconds.
		/// </summary>
		public int Receive(byte[] buffer, int offset, int size, SocketFlags socketFlags, int maxTime)
		{
			if (Debugger.IsAttached)
				maxTime = -1;

			// Same microsecond scaling as in Send; if nothing arrives in time, a timeout
			// SocketException is thrown instead of blocking.
			if (!Poll(maxTime * 1000, SelectMode.SelectRead))
				throw new SocketException(TimedOut);

			return Receive(buffer, offset, size, socketFlags);
		}

		[CoverageExclude]
		public int Receive(byte[] buffer, int size, SocketFlags socketFlags, int maxTime)
		{
			return Receive(buffer, 0, size, socketFlags, maxTime);
		}

		[CoverageExclude]
		public int Receive(byte[] buffer, SocketFlags socketFlags, int maxTime)
		{
			// Fills up to the whole buffer, so buffer.Length bounds the bytes read.
			return Receive(buffer, buffer.Length, socketFlags, maxTime);
		}

		[CoverageExclude]
		public int Receive(byte[] buffer, int maxTime)
		{
			return Receive(buffer, SocketFlags.None, maxTime);
		}
	}
}
