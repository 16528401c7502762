/*
 * Builds an XML audit message from the configured attributes, a caller-supplied payload and a
 * timestamp, and sends it over a new TCP connection for each call. SendAuditMessage opens the
 * socket through Connect, formats and UTF-8 encodes the message, sends it, waits for one reply and
 * then always closes through Disconnect. Connect and Disconnect share the _connected flag and
 * _serverSocket, so each send starts and ends with no open connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;


namespace Cognex.AuditMsg
{
	public class AuditMsgGenerator
	{
		private const string _auditMsgHeader =
			"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";

		/// <summary>
		/// Placeholders {0} to {6} receive escaped attributes, the date, the time and the id; {7}
		/// takes the payload as given, so it must already be well-formed XML.
		/// </summary>
		private string _auditMsgBody =
					"<AuditMessage version=\"1.1\" system=\"{0}\" " +
					"systemType=\"{1}\" date=\"{2}\" time=\"{3}\" user=\"{4}\" " +
					"connection=\"{5}\" id=\"{6}\">\r\n {7}\r\n</AuditMessage>";

		// TCP connection information.
		private bool _connected = false;
		/// <summary>
		/// Stays empty until ServerIPAddress is set, and IPAddress.Parse throws on an empty string,
		/// so a send fails until an address is given.
		/// </summary>
		private string _serverIPAddress = "";
		private int _serverPortNumber = 5753;
		private Socket _serverSocket;

		// _msgID increases by 1 before every sending.
		private int _msgID = 1;
		private string _userAttribute = "admin";
		private string _systemAttribute = "";
		private string _systemTypeAttribute = "";
		private string _connectionAttribute = "";

		/* Constructor and IP Address, PortNumber and Attribute properties */
		public AuditMsgGenerator()
		{
		}

		public string ServerIPAddress
		{
			set
			{
				// Null becomes "", which keeps Escape from ever receiving null through these
				// properties.
				_serverIPAddress = (value == null) ? "" : value;
			}
			get
			{
				return _serverIPAddress;
			}
		}

		public int ServerPortNumber
		{
			set
			{
				_serverPortNumber = value;
			}
			get
			{
				return _serverPortNumber;
			}
		}

		public string UserAttribute
		{
			set
			{
				_userAttribute = (value == null) ? "" : value;
			}
			get
			{
				return _userAttribute;
			}
		}

		public string SystemAttribute
		{
			set
			{
				_systemAttribute = (value == null) ? "" : value;
			}
			get
			{
				return _systemAttribute;
			}
		}

		public string SystemTypeAttribute
		{
			set
			{
				_systemTypeAttribute = (value == null) ? "" : value;
			}
			get
			{
				return _systemTypeAttribute;
			}
		}

		public string ConnectionAttribute
		{
			set
			{
				_connectionAttribute = (value == null) ? "" : value;
			}
			get
			{
				return _connectionAttribute;
			}
		}

		/* Send message methods */
		public void SendAuditMessage(string xmlPayload, DateTime dt)
		{
			Connect();
			if (_connected)
			{
				// Mandated format for auditMsg header: "2011-03-28"
				string dateAttr = dt.ToString("yyyy-MM-dd");
				// Mandated format for auditMsg header: "10:34:28-04:00"
				string timeAttr = dt.ToString("HH:mm:sszzz");
				// With the starting value of 1, the first message carries id "2".
				_msgID++;

				string fromSocket = _auditMsgHeader +
						string.Format(_auditMsgBody, Escape(_systemAttribute),
						Escape(_systemTypeAttribute), dateAttr, timeAttr,
						Escape(_userAttribute), Escape(_connectionAttribute),
						_msgID.ToString(), xmlPayload);

				char[] blist = fromSocket.ToCharArray();
				System.Text.Encoding coding = System.Text.Encoding.UTF8;
				byte[] sendBuffer = coding.GetBytes(blist);

				try
				{
					_serverSocket.Send(sendBuffer);

					// Receive back "received message"
					byte[] recBuffer = new byte[5000];
					// A single Receive reads at most 5000 bytes, so a longer reply is only partly
					// read before the connection closes.
					int nbytes = _serverSocket.Receive(recBuffer);
					string nl = System.Text.Encoding.ASCII.GetString(recBuffer, 0, nbytes);
				}
				finally
				{
					Disconnect();
				}
			}
		}

		public void SendAuditMessage(string xmlPayload)
		{
			SendAuditMessage(xmlPayload, DateTime.Now);
		}

		private void Connect()
		{
			if (!_connected)
			{
				// The socket is created for IPv4 only.
				_serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

				try
				{
					IPAddress ipAddress = IPAddress.Parse(_serverIPAddress);
					_serverSocket.Connect(new IPEndPoint(ipAddress, _serverPortNumber));
				}
				catch
				{
					// On a failed parse or connect, the socket is released and the exception is
					// rethrown with _connected still false, so nothing is sent.
					_serverSocket.Close();
					_serverSocket = null;
					throw;
				}

				_connected = true;
			}
		}

		private void Disconnect()
		{
			if (_connected)
			{
                // Errors from Shutdown or Close are ignored, so they cannot replace an exception
                // already leaving the send.
                try
                {
                    _serverSocket.Shutdown(SocketShutdown.Both);
                    _serverSocket.Close();
                }
                catch (System.Exception)
                {
                }
                // State is reset even if closing failed, so the next Connect builds a fresh
                // socket.
                _serverSocket = null;
                _connected = false;
			}
		}

		/* ----- Escape XML characters (&, <, >, ") belonging to strings ----- */
		private static string Escape(string s)
		{
			if (s.Length == 0)
			{
				return s;
			}

			string newS = s;
			// The ampersand is replaced first so the entities added by the next lines are not
			// escaped a second time.
			newS = newS.Replace("&", "&#38;");
			// Example: "a<b" becomes "a&#60;b".
			newS = newS.Replace("<", "&#60;");
			newS = newS.Replace(">", "&#62;");
			newS = newS.Replace("\"", "&#34;");
			return newS;
		}

		// Not used, but good for the future
		private static string Unescape(string s)
		{
			string newS = s;
			newS = newS.Replace("&#62;", ">");
			newS = newS.Replace("&#60;", "<");
			newS = newS.Replace("&#38;", "&");
			return newS;
		}
	}
}
