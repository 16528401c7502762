using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;

namespace Cognex.InSight.Internal
{

	[Guid("A6CD7CF5-470C-4B30-ACF6-9039AD05DFD9")]
	public class Syslog
	{
		static volatile Socket OutSocket;

		private static EndPoint BroadcastEndPoint;

		const int SyslogPort = 514;

		#region Public Methods
		public static void Trace(string message)
		{
			if (message == null)
				message = "null";

			byte[] data;

			// This synchronizes socket creation
			if (OutSocket == null)
			{
				// Double-checked lock so concurrent first calls create only one socket.
				lock (typeof(Syslog))
				{
					if (OutSocket == null)
					{
						Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
						// Broadcast must be enabled or sending to the broadcast address fails.
						socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
						BroadcastEndPoint = new IPEndPoint(IPAddress.Broadcast, SyslogPort);
						OutSocket = socket;
					}
				}
			}

			// One byte per UTF-16 char, keeping only the low byte; non-Latin-1 characters are
			// altered.
			data = new byte[message.Length];
			for (int i = 0; i < data.Length; i++)
				data[i] = (byte)message[i];

			try
			{
				// Send failures are swallowed so tracing never throws into the caller.
				OutSocket.SendTo(data, BroadcastEndPoint);
			}
			catch (SocketException)
			{
			}
		}
		#endregion
	}

	[Guid("4AB47A28-C6C5-4890-99DE-6D12902BA938")]
	public class SyslogTraceListener : TraceListener
	{
		// Write() will accumulate data in this StringBuilder until
		// a call to WriteLine() gets paired with it, at which point the
		// accumulated data is sent to Syslog and the StringBuilder is
		// set back to null;
		private StringBuilder _pendingWrite;

		#region Public Methods
		public override void Write(string message)
		{
			if (_pendingWrite == null)
			{
				_pendingWrite = new StringBuilder(message);
			}
			else
			{
				_pendingWrite.Append(message);
			}
		}

		public override void WriteLine(string message)
		{
			if (_pendingWrite == null)
			{
				Syslog.Trace(message);
			}
			else
			{
				_pendingWrite.Append(message);
				Syslog.Trace(_pendingWrite.ToString());
				_pendingWrite = null;
			}
		}
		#endregion
	}
}
