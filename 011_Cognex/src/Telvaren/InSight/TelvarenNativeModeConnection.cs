/*
 * Drives a line-based text command session with a remote device over one IPv4 TCP socket. The
 * constructor resolves the host and creates the socket. Connect opens it and logs on, and only
 * then can sendCommand and the OnLine and Live properties talk to the device. Each command goes
 * out as ASCII followed by CR LF, and getResponse reads back one integer line. OnLine and Live
 * cache the device state in State fields, so repeated reads and redundant sets send nothing, and
 * Dispose turns live mode off, shuts the socket down and drops it.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.InSight
{
	[CoverageExclude]
	internal class TelvarenNativeModeConnection : IDisposable
	{
		// For now it is fixed to Port 23
		//
		int _port = 23;
		public int Port
		{
			get { return _port; }

			set
			{
				if (value < 0)
				{
					throw new ArgumentException("Port must be positive", "Port");
				}
			}
		}

		IPHostEntry _entry;
		public string Host
		{
			// Returns the first resolved address, which may differ from the IPv4 address Connect
			// actually uses.
			get { return _entry.AddressList[0].ToString(); }
		}

		string _username;
		public string Username
		{
			get { return _username; }
		}

		string _password;
		public string Password
		{
			get { return _password; }
		}

		/// <summary>
		/// unknown means the cached value cannot be trusted, and the next read asks the device
		/// again.
		/// </summary>
		enum State { on, off, unknown };
		State _onLineState = State.unknown;
		public bool OnLine
		{
			get
			{
				if (_onLineState == State.unknown)
				{
					// A reply of 1 records on and 0 records off; any other reply leaves the state
					// unknown, so the next read queries again.
					int iResponse = sendCommand(GET_ONLINE);

					if (iResponse == 1)
					{
						_onLineState = State.on;
					}
					else if (iResponse == 0)
					{
						_onLineState = State.off;
					}
				}

				return _onLineState == State.on;
			}
			set
			{
				if (value == true)
				{
					// Skips the round trip when the cache already says on; a refused set resets
					// the cache to unknown rather than guessing.
					if (_onLineState != State.on)
					{
						int iResponse = sendCommand(GO_ONLINE);

						if (iResponse == 1)
						{
							_onLineState = State.on;
						}
						else
						{
							TelvarenTrace.TraceError("The In-Sight could not be set online. The response was:" + iResponse.ToString());
							_onLineState = State.unknown;
						}

					} // default is already .on
				}
				else
				{
					if (_onLineState != State.off)
					{
						int iResponse = sendCommand(GO_OFFLINE);

						if (iResponse == 1)
						{
							_onLineState = State.off;
						}
						else
						{
							TelvarenTrace.TraceError("The In-Sight could not be set offline. The response was:" + iResponse.ToString());
							_onLineState = State.unknown;
						}
					}
				}
			}
		}

		State _liveState = State.unknown;
		public bool Live
		{
			get
			{
				if (_liveState == State.unknown)
				{
					// The state is probed by sending the not-live command, so a read with an
					// unknown cache also asks the device to leave live mode; a reply of 1 is
					// recorded as off.
					int iResponse = sendCommand(GO_NOTLIVE);

					if (iResponse == 1)
					{
						_liveState = State.off;
					}
					else if (iResponse == 0)
					{
						_liveState = State.on;
					}
				}

				return _liveState == State.on;
			}
			set
			{
				if (value == true)
				{
					if (_liveState != State.on)
					{
						int iResponse = sendCommand(GO_LIVE);

						if (iResponse == 1)
						{
							_liveState = State.on;
						}
						else
						{
							TelvarenTrace.TraceError("The In-Sight could not be set to live. The response was:" + iResponse.ToString());
							_liveState = State.unknown;
						}

					} // default is already .on
				}
				else
				{
					if (_liveState != State.off)
					{
						int iResponse = sendCommand(GO_NOTLIVE);

						if (iResponse == 1)
						{
							_liveState = State.off;
						}
						else
						{
							TelvarenTrace.TraceError("The In-Sight could not be set to live. The response was:" + iResponse.ToString());
							_liveState = State.unknown;
						}
					}
				}
			}
		}
		public bool Connected
		{
			get
			{
				return _NativeMode.Connected;
			}
		}
		public TelvarenNativeModeConnection(string host, string username, string password)
		{
			// A resolution failure throws here from Dns.GetHostEntry, before any socket exists.
			_entry = System.Net.Dns.GetHostEntry(host);
			if (_entry.HostName == null || _entry.HostName == "")
			{
				// Falls back to the first address so the messages in Connect always have a name to
				// show.
				_entry.HostName = _entry.AddressList[0].ToString();
			}
			_username = username;
			_password = password;
			// Created unconnected; Connect must run before any command is sent.
			_NativeMode = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		}

		private const string GET_ONLINE = "GO";
		private const string GO_ONLINE = "SO1";
		private const string GO_OFFLINE = "SO0";

		public int sendCommand(string cmd)
		{
			// Sends the command and the CR LF terminator as two separate writes, then blocks until
			// a full reply line arrives.
			Byte[] bytesSent = ASCII.GetBytes(cmd.ToCharArray());
			_NativeMode.Send(bytesSent);
			_NativeMode.Send(EOL);

			return getResponse();
		}
		private int getResponse()
		{
			// Reads in 8-byte chunks, appending until a CR is seen; for example "1\r\n" arriving
			// in one chunk yields 1, and bytes after the CR in that chunk are dropped.
			Byte[] bytesReceived = new Byte[8];
			string sResponse = "";
			int iFound = -1;
			while (iFound == -1)
			{
				int iCountReceived = _NativeMode.Receive(bytesReceived);
				if (iCountReceived == 0)
				{
					// A zero-byte read means the peer closed the connection, so it is reported as
					// a reset instead of looping forever.
					throw new SocketException((int)SocketError.ConnectionReset);
				}
				sResponse += ASCII.GetString(bytesReceived, 0, iCountReceived);
				iFound = sResponse.IndexOf('\r');
			}
			// Int32.Parse throws FormatException if the text before the CR is not a number.
			return Int32.Parse(sResponse.Substring(0, iFound));
		}


		private readonly byte[] EOL = new byte[] { 0x0d, 0x0a };
		private readonly System.Text.Encoding ASCII = System.Text.Encoding.ASCII;

		private const string GO_LIVE = "Put Live 1";
		private const string GO_NOTLIVE = "Put Live 0";

		public void Connect()
		{
			IPAddress address = _entry.AddressList[0];
			// Prefers the first IPv4 address because the socket was created for InterNetwork; if
			// there is none, the first entry is tried.
			foreach (IPAddress candidate in _entry.AddressList)
			{
				if (candidate.AddressFamily == AddressFamily.InterNetwork)
				{
					address = candidate;
					break;
				}
			}
			System.Net.IPEndPoint IpEndPoint = new System.Net.IPEndPoint(address, _port);
			try
			{
				// Connect the socket
				//
				_NativeMode.Connect(IpEndPoint);

				// With the socket connected, make sure it is usable
				//
				if (_NativeMode.Connected == false)
				{
					throw new ArgumentException("Failed to connect to host: " + _entry.HostName, "host");
				}
			}
			catch (SocketException e)
			{
				// Socket failures are rethrown as ArgumentException carrying the host name and the
				// socket message.
				throw new ArgumentException("Failed to connect to host: " + _entry.HostName + " - " + e.Message);
			}


			// Logon to In-Sight
			//
			_NativeMode.Send(ASCII.GetBytes(_username.ToCharArray()));
			// The username and password each end with CR LF, matching the command framing.
			_NativeMode.Send(EOL);
			_NativeMode.Send(ASCII.GetBytes(_password.ToCharArray()));
			_NativeMode.Send(EOL);

			int iReceived = -1;
			Byte[] bytesReceived = new Byte[1024];

			string sResponse = "";

			do
			{
				iReceived = _NativeMode.Receive(bytesReceived);
				sResponse += ASCII.GetString(bytesReceived, 0, iReceived);
				// The 100 ms pause lets more logon text arrive while the device is still sending;
				// the loop stops at the first pause with nothing waiting.
				Thread.Sleep(100);
			} while (_NativeMode.Available > 0);

			// Logon succeeds only if the collected text contains "User Logged In" anywhere.
			if (sResponse.IndexOf("User Logged In") == -1)
			{
				throw new TelvarenInvalidLogonException("Failed to logon to Host: " + _entry.HostName + " username: " + _username);
			}
		}

		[CoverageExclude]
		public class ImageEventArgs : EventArgs
		{
			ITelvarenImage _image = null;
			public ImageEventArgs(ITelvarenImage image)
			{
				_image = image;
			}

			public ITelvarenImage Image
			{
				get { return _image; }
			}
		}
		Socket _NativeMode;

		#region IDisposable Members

		/// <summary>
		/// Can be called more than once; after the first call the socket field is null and nothing
		/// happens.
		/// </summary>
		public void Dispose()
		{
			if (_NativeMode != null)
			{
				try
				{
					// Sends the not-live command unless the cache already says off; any failure,
					// including a closed socket, is ignored so cleanup continues.
					Live = false;
				}
				catch
				{
					// nothing to do if it fails.
				}
				if (_NativeMode.Connected)
				{
					try
					{
						// Shutdown is attempted only on a connected socket and its errors are
						// swallowed, so Close always runs.
						_NativeMode.Shutdown(SocketShutdown.Both);
					}
					catch
					{
						// nothing to do if it fails.
					}
				}

				_NativeMode.Close();
				_NativeMode = null;
			}

		}

		#endregion
	}
}
