using System;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using Cognex.Telvaren.Common;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net.Ftp;

namespace Cognex.Telvaren.Net.NativeMode
{
    using Strings = Cognex.Telvaren.Common.Strings;
	/// <summary>
	/// Respresents the client side of a native mode protocol connection
	/// </summary>
	public sealed class TelvarenNativeModeClient : IDisposable
	{
		/// <summary>
		/// Disposing while disconnected does nothing beyond suppressing finalization, so
		/// Disconnect() may be called repeatedly.
		/// </summary>
		void IDisposable.Dispose()
		{
			if ( _connected )
			{
				disconnect();
			}

			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Constructs a new native mode client object
		/// </summary>
		public TelvarenNativeModeClient()
			: this( System.Text.Encoding.GetEncoding( 932 ) ) // 932 corresponds to Japanese Shift JIS (Microsoft Code Page 932)
		{
		}

		/// <summary>
		/// Constructs a new native mode client object
		/// </summary>
		/// <param name="encoding">The encoding to use for communcation with the server</param>
		public TelvarenNativeModeClient( Encoding encoding )
		{
			// The same encoding is used for the login text, for commands and for decoding replies,
			// so it must match what the device sends.
			_encoding = encoding;
		}

		/// <summary>
		/// Indicates if the client is connected to a server
		/// </summary>
		public bool Connected
		{
			get
			{
				if ( !_connected )
				{
					return false;
				}
				// The underlying socket can drop while _connected is still set; reading this
				// property then clears the client state as a side effect.
				if ( !_socket.Connected )
				{
					disconnect();
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Gets the banner that was displayed by the server
		/// </summary>
		public string WelcomeBanner
		{
			get
			{
				return _welcomeBanner;
			}
		}

		/// <summary>
		/// Gets the username used to login the last time Connect() was called
		/// or null if Connect() has not been called.
		/// </summary>
		public string Username
		{
			get
			{
				return _username;
			}
		}

		/// <summary>
		/// Gets the password used to login the last time Connect() was called
		/// or null if Connect() has not been called.
		/// </summary>
		public string Password
		{
			get
			{
				return _password;
			}
		}

		/// <summary>
		/// Gets the IPAddress that the connection was last connected to with Connect()
		/// </summary>
		public IPAddress RemoteIPAddress
		{
			get
			{
				return _remoteIPAddress;
			}
		}

		/// <summary>
		/// Gets the Xml Node Reader containing the response from the last XmlCommand or null if SendXmlCommand() has not been called
		/// </summary>
		public XmlNodeReader LastResponseReader
		{
			get
			{
				return _lastResponseReader;
			}
		}

		/// <summary>
		/// Gets a the Xml as string from response from the last XmlCommand or "" if SendXmlCommand() has not been called
		/// </summary>
		public string LastResponseString
		{
			get
			{
				return _lastResponseString;
			}
		}

		/// <summary>
		/// Gets or sets the timeout in milliseconds for Xml response from server (defaults to 30 seconds)
		/// </summary>
		public int Timeout
		{
			get
			{
				return _timeout;
			}
			set
			{
				// The guard tests the incoming value, so zero or negative values are rejected
				// before the polling wait can use them.
				if ( value <= 0 )
				{
					throw new ArgumentOutOfRangeException( "Timeout" );
				}
				_timeout = value;
			}
		}

		/// <summary>
		/// Connects to the remote host
		/// </summary>
		/// <param name="address">The IP address of the host</param>
		/// <param name="username">The username to supply when logging in</param>
		/// <param name="password">The password to supply when logging in</param>
		public void Connect( IPAddress address, string username, string password )
		{
			try
			{
				// Port 23 is the command port used by the public overloads; the internal overload
				// lets callers pick another port.
				Connect( address, username, password, 23 );
			}
			catch ( TelvarenCommunicationException cce )
			{
                SocketException socketException = cce.InnerException as SocketException;
                if ( socketException == null )
                {
                    throw;
                }

                // 10061 is the Winsock code for a refused connection; all three branches rethrow
                // the original exception unchanged.
                if ( socketException.ErrorCode == 10061 )
                {
                    // Connection refused by the remote host.
                    throw;
                }

				throw;
			}
		}

		/// <summary>
		/// Connects to the remote host
		/// </summary>
		/// <param name="hostname">The host name of the host</param>
		/// <param name="username">The username to supply when logging in</param>
		/// <param name="password">The password to supply when logging in</param>
		public void Connect( string hostname, string username, string password )
		{
			Connect( TelvarenFtpClient.DnsResolve( hostname ), username, password );
		}

		/// <summary>
		/// Connect to the remote host
		/// </summary>
		/// <param name="address">The internet IPaddress of the remote host</param>
		/// <param name="username">Login name</param>
		/// <param name="password">Login password</param>
		/// <param name="port">Port to connect through</param>
		internal void Connect( IPAddress address, string username, string password, int port )
		{
			try
			{
				Connect( address, port );
				_remoteIPAddress = address;
				// Null credentials are stored as "", but the raw arguments are encoded below, so a
				// null name is sent as just "\r\n".
				_username = username == null ? "" : username;
				_password = password == null ? "" : password;
				byte[] usernameBuffer = _encoding.GetBytes( username + "\r\n" );
				byte[] passwordBuffer = _encoding.GetBytes( password + "\r\n" );
				byte[] responseBytes = new byte[256];
				//
				// get the welcome stuff
				//
				int bytes = _socket.Receive( responseBytes, 256, SocketFlags.None );
				int index;
				string banner = _encoding.GetString( responseBytes, 0, bytes );

				// Only the first line of the first read is kept as the banner.
				string[] lines = banner.Split( new char[] {'\r', '\n'} );
				if ( lines.Length > 0 )
				{
					_welcomeBanner = lines[0];
				}

				//
				// Find the starting position for processing the login
				//
				index = banner.IndexOf( "User: " );
				if ( index < 0 )
				{
					// Some servers send a welcome line before the prompt; one extra read is
					// allowed to collect the "User: " prompt after it.
					index = banner.IndexOf( "Welcome" );
					if ( index >= 0 )
					{
						bytes = _socket.Receive( responseBytes, 256, SocketFlags.None );
						banner += _encoding.GetString( responseBytes, 0, bytes );
						index = banner.IndexOf( "User: ", index );
					}
				}
				if ( index < 0 )
				{
					// Anything else in the greeting is treated as a communication error, not a
					// login failure.
					throw new TelvarenCommunicationException();
				}

				//
				// send username
				//
				_socket.Send( usernameBuffer, usernameBuffer.Length, SocketFlags.None );

				//
				// handle password
				//
				bytes = _socket.Receive( responseBytes, 256, SocketFlags.None );
				banner += _encoding.GetString( responseBytes, 0, bytes );

				// Searching from the previous index keeps an earlier "Password: " text from being
				// matched out of order.
				index = banner.IndexOf( "Password: ", index );
				if ( index < 0 )
				{
					throw new TelvarenInvalidLogonException();
				}
				_socket.Send( passwordBuffer, passwordBuffer.Length, SocketFlags.None );

				bytes = _socket.Receive( responseBytes, 256, SocketFlags.None );
				banner += _encoding.GetString( responseBytes, 0, bytes );
				//
				// make sure we were able to login
				//
				index = banner.IndexOf( "User Logged In\r\n", index );
				if ( index < 0 )
				{
					// Only a "User Logged In" line after the password prompt counts as success;
					// this assumes it arrives in a single receive.
					throw new TelvarenInvalidLogonException( Strings.InvalidPassword );
				}

				//
				// default to XML mode
				//
				SendCommand( "PUT XML 2\r\n" );
			}
			catch ( TelvarenException )
			{
				// Every failure during login tears down the socket, so a half-open session is
				// never left connected.
				disconnect();
				throw;
			}
			catch ( Exception ex )
			{
				disconnect();
				// Non-library exceptions, such as socket errors, are wrapped; callers see only
				// TelvarenException types.
				throw new TelvarenCommunicationException( ex );
			}
		}

		/// <summary>
		/// Disconnects from remote host
		/// </summary>
		public void Disconnect()
		{
			( this as IDisposable ).Dispose();
		}

		/// <summary>
		/// Sends a command to the remote server
		/// </summary>
		/// <param name="command">The command to send to the CVM</param>
		/// <returns>A string with the Xml Response</returns>
		public string SendCommand( string command )
		{
			command = command == null ? "" : command;

			if ( !_connected )
			{
				throw new TelvarenNotConnectedException();
			}

			if ( !command.EndsWith( "\r\n" ) )
			{
				// Commands are always terminated with CRLF; the device reads line by line.
				command += "\r\n";
			}

			SendCommandNoWait( command );

			// Special case for RT command. We don't wait for a response since RT bootstraps the CVM.
			if ( command.ToUpper( CultureInfo.InvariantCulture ) == "RT\r\n" )
			{
				return null;
			}

			GetXmlResponse();

			return _lastResponseString;
		}

		/// <summary>
		/// Returns the status value from the last response. This can 
		/// also call disconnect() if it is detected that the connection
		/// to the remote has been lost.
		/// </summary>
		/// <returns>The status value from the last response.</returns>
		public short ReadStatusValue()
		{
			short statusValue;

			if ( _lastResponseReader == null )
			{
				// -255 is returned when no parsed reply is held, for example after an XML parse
				// failure or once the reader has been disposed.
				return -255;
			}

			try
			{
				// read to "Response"
				_lastResponseReader.Read();
				// The reader is positioned forward only: Response, Status, its text, then /Status.
				// Calling this twice on one reply fails the checks.
				if ( _lastResponseReader.Name != "Response" )
				{
					throw new TelvarenCommandFailedException( 0, Strings.InvalidResponse );
				}

				// read to "Status"
				_lastResponseReader.Read();
				if ( _lastResponseReader.Name != "Status" )
				{
					throw new TelvarenCommandFailedException( 0, Strings.InvalidResponse );
				}

				// move to status number
				_lastResponseReader.Read();
				// The status text must fit a short; anything else becomes InvalidResponse through
				// the general catch.
				statusValue = Convert.ToInt16( _lastResponseReader.Value, CultureInfo.InvariantCulture );

				// move to /Status
				_lastResponseReader.Read();


				return statusValue;
			}
			catch ( TelvarenCommandFailedException )
			{
				throw;
			}
			catch ( Exception )
			{
				throw new TelvarenCommandFailedException( 0, Strings.InvalidResponse );
			}
		}

		/// <summary>
		/// Indicates whether if socket has data or not
		/// </summary>
		internal bool ResponseBytesAvailable
		{
			get
			{
				// Available counts bytes already received and not yet read; it never blocks.
				if ( _socket == null || _socket.Available <= 0 )
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Connects to a remote host
		/// </summary>
		/// <param name="address">IPAddress of the remote host</param>
		/// <param name="port">Port on which host is listening</param>
		internal void Connect( IPAddress address, int port )
		{
			if ( address == null )
			{
				throw new ArgumentNullException( "address" );
			}

			// disconnect if we are currently connected
			if ( _connected )
			{
				// A new connection always replaces the current one instead of adding a second
				// socket.
				Disconnect();
			}

			try
			{
				// connect to the device
				_socket = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );
				_socket.Connect( new IPEndPoint( address, port ) );
				// _connected is set only after the TCP connect succeeds, so a failed connect
				// leaves the client disconnected.
				_connected = true;
			}
			catch ( Exception x )
			{
				disconnect();
				throw new TelvarenCommunicationException( x );
			}
		}

		/// <summary>
		/// Sends a command to the remote server
		/// </summary>
		/// <param name="command">The command to send to the CVM</param>
		internal void SendCommandNoWait( string command )
		{
			if ( !command.EndsWith( "\r\n" ) )
			{
				command += "\r\n";
			}

			try
			{
				byte[] sendBytes = _encoding.GetBytes( command );
				_socket.Send( sendBytes, sendBytes.Length, SocketFlags.None );
			}
			catch ( Exception x )
			{
				throw new TelvarenCommunicationException( x );
			}
		}

		/// <summary>
		/// Gets the response bytes in a blocking manner
		/// </summary>
		/// <param name="numBytes">The number of bytes to block read from socket</param>
		/// <returns>The raw data of the response from remote host</returns>
		internal byte[] GetResponseBytes( int numBytes )
		{
			if ( !_connected )
			{
				return null;
			}

			byte[] retVal = new byte[numBytes];
			try
			{
				int nOffset = 0;
				while ( nOffset < numBytes )
				{
					// Loops until exactly numBytes have arrived; if the peer closes early, the
					// rest of the buffer stays zero-filled and no error is raised.
					int cRead = _socket.Receive( retVal, nOffset, retVal.Length - nOffset, SocketFlags.None );
					if ( cRead <= 0 )
					{
						// something wrong
						break;
					}
					nOffset += cRead;
				}
			}
			catch ( Exception x )
			{
				throw new TelvarenCommunicationException( x );
			}
			return retVal;
		}

		/// <summary>
		/// Gets the next string response line from remote host in blocking manner
		/// </summary>
		/// <returns>Response from the host</returns>
		internal string GetRawResponseLine()
		{
			if ( !_connected )
			{
				return null;
			}

			if ( !_socket.Connected )
			{
				disconnect();
				return null;
			}

			byte[] responseBytes = new byte[16];
			byte[] singleByte = new byte[1];

			int dataOffset = 0;
			int lastBytesRead;
			try
			{
				// read one byte at a time until a line feed arrives
				do
				{
					// Reading a byte at a time means no bytes after the line feed are consumed, so
					// later reads still see them.
					lastBytesRead = _socket.Receive( singleByte, 1, SocketFlags.None );
					// Zero bytes means the peer closed. The partial line is still returned if the
					// socket still reports connected.
					if ( lastBytesRead == 0 )
					{
						// this could happen when connection got broken, after a bad command for example.
						try
						{
							_socket.Shutdown( SocketShutdown.Both );
						}
						catch
						{
						}
						break;
					}

					// we reached the end of our buffers.
					// -- if we dont resize the buffer, incoming bytes will fail silently
					if ( dataOffset == responseBytes.Length )
					{
						// Note: By doubling then size of the buffer every time this occurs, it is unlikely that we will ever need resizing more than once.
						byte[] newResponseBytes = new byte[responseBytes.Length * 2];
						Array.Copy( responseBytes, 0, newResponseBytes, 0, responseBytes.Length );
						responseBytes = newResponseBytes;
					}

					// append recent byte
					responseBytes[dataOffset++] = singleByte[0];
				} while ( responseBytes[dataOffset - 1] != 10 );
			}
			catch ( Exception x )
			{
				throw new TelvarenCommunicationException( x );
			}

			if ( !_socket.Connected )
			{
				disconnect();
				return null;
			}
			string responseLine = _encoding.GetString( responseBytes, 0, dataOffset );

			return responseLine.Trim();
		}

		/// <summary>
		/// Gets or sets the online status of the AiB/telvarenMachineVision
		/// </summary>
		public bool NativeOnline
		{
			get
			{
				try
				{
					SendCommand( "GO" );
					// ReadStatusValue leaves the reader at /Status; the two reads then step to the
					// next element and its text, which is expected to be "1" when online.
					ReadStatusValue();
					try
					{
						_lastResponseReader.Read();
						_lastResponseReader.Read();
					}
					catch ( Exception )
					{
						throw new TelvarenCommandFailedException( 0, Strings.InvalidResponse );
					}
					return _lastResponseReader.Value.Equals( "1" );
				}
				finally
				{
					// The reader is always released, even on failure, so a stale reply is never
					// parsed again.
					DisposeLastResponseReader();
				}
			}
			set
			{
				string command;
				try
				{
					command = value ? "SO1" : "SO0";
					SendCommand( command );
					short statusValue = ReadStatusValue();
					// -6 is mapped to a permissions error; any other status, including other
					// failures, is accepted silently.
					if ( statusValue == -6 ) // not working for setup
					{
						throw new TelvarenCommandFailedException( -6, Strings.InsufficientPermissions );
					}
				}
				finally
				{
					DisposeLastResponseReader();
				}
			}
		}

		void DisposeLastResponseReader()
		{
			if ( _lastResponseReader != null )
			{
				_lastResponseReader.Close();
				_lastResponseReader = null;
			}
		}

		/// <summary>
		/// Allows a client to perform a soft reset of a remote system
		/// </summary>
		public void ResetSystem()
		{
			SendCommand( "RT" );

			// After RT the device normally reboots and sends nothing. Any data within 15 s means
			// it refused the reset, so this always throws.
			if ( WaitForResponseBytes( 15000 ) )
			{
				// result processing
				GetXmlResponse();
				short statusValue = ReadStatusValue();

				TelvarenTrace.TraceError( "TelvarenNativeModeClient.ResetSystem: " + LastResponseString );

				throw new TelvarenCommandFailedException( statusValue, Strings.InsufficientPermissions );
			}

			DisposeLastResponseReader();
			// Reaching here means the device is restarting, so the session is dropped.
			disconnect();
		}

		/// <summary>
		/// Process Xml from server or times out after the configured timeout
		/// </summary>
		void GetXmlResponse()
		{
			StringBuilder xmlData = new StringBuilder();
			_lastResponseString = "";
			// Both are reset first, so a timeout or exception leaves no reply from an earlier
			// command visible.
			_lastResponseReader = null;

			while ( true )
			{
				if ( WaitForResponseBytes( _timeout ) )
				{
					// get any waiting data
					byte[] response = GetRawResponse();
					if ( ( response != null ) && ( response.Length > 0 ) )
					{
						xmlData.Append( _encoding.GetChars( response ) );
						string xmlDataString = xmlData.ToString();
						// verify valid start of xml data from response
						if ( xmlDataString.IndexOf( '<' ) < 0 )
						{
							throw new TelvarenCommandFailedException( 0, Strings.InvalidResponse );
						}

						// Populate string and reader if we find the closing tag
						// AIB sends an XmlHeader (uninterpreted) prior to sending the response tag, which includes the status code.
						if ( PopulateReader( xmlDataString, "<Response>", "</Response>" ) )
						{
							break;
						}
					}
				}
				else // if we are here, then we have timed out
				{
					throw new TelvarenTimeoutException();
				}
			}
		}

		/// <summary>
		/// Wait for the remote host to send data
		/// </summary>
		/// <param name="millisecondsTimeout">Timeout interval in milliseconds</param>
		/// <returns>True if data is available in the receive buffer before the timeout elapses, otherwise returns false</returns>
		private bool WaitForResponseBytes( int millisecondsTimeout )
		{
			// Polls every 25 ms. For example, 30000 ms gives 1201 checks, the last one sleeping 0
			// ms, so the total wait is about equal to the timeout.
			for ( int count = millisecondsTimeout ; count >= 0 ; count -= 25 )
			{
				if ( count >= 25 )
				{
					Thread.Sleep( 25 );
				}
				else
				{
					Thread.Sleep( count );
				}

				if ( ResponseBytesAvailable )
				{
					return ResponseBytesAvailable;
				}
			}

			return ResponseBytesAvailable;
		}

		/// <summary>
		/// Finishes reading data on the receive socket
		/// </summary>
		/// <returns></returns>
		private byte[] GetRawResponse()
		{
			if ( !_connected )
			{
				return null;
			}

			byte[] retVal = null;
			try
			{
				if ( _socket.Available > 0 )
				{
					// Reads only what has already been buffered, so this call does not block for
					// more data.
					int pend = _socket.Available;
					retVal = new byte[pend];
					int numRecv = _socket.Receive( retVal, pend, SocketFlags.None );
					if ( numRecv < pend )
					{
						// we should never come here, since we just checked the pednding bytes again receieve size, so this is for inline documenation sake
						byte[] oldBuf = retVal;
						retVal = new byte[numRecv];
						Array.Copy( oldBuf, 0, retVal, 0, numRecv );
					}
				}
			}
			catch ( Exception x )
			{
				throw new TelvarenCommunicationException( x );
			}

			return retVal;
		}

		/// <summary>
		/// Called once we've read enough out of the xmlData buffer to have reasonable expectation of a successful deserialization
		/// into an XmlDocument. This class can only read one element when it exists is each pair of processed Xml, thus attmepting
		/// to search for the closing element before doing this operation. The endElement must start with the "<" character, or
		/// else we won't find the one that exists in the message. Any garbage bytes sent fromt he remote side, e.g. ignored commands
		/// that echo, prior to the response message containing the xml declaration node (e.g. "<?xml version="1.0" encoding="utf-8"?>"),
		/// will be omitted.
		/// </summary>
		/// <param name="xmlData">The string containing the collected Xml data</param>
		/// <param name="element">The element, with starter "<", to parse as the start of the Xml object</param>
		/// <param name="endElement">The element, with starter "<", to determine the end of the Xml object</param>
		/// <returns>true if a valid response of the correct elements has been populated in the Reader,
		/// false if the response isn't correct</returns>
		private bool PopulateReader( string xmlData, string element, string endElement )
		{
			// LastIndexOf picks the most recent reply when several are buffered.
			int startElementIndex = xmlData.LastIndexOf( element );

			if ( startElementIndex < 0 )
			{
				return false;
			}

			int index = xmlData.LastIndexOf( endElement );
			if ( index < startElementIndex )
			{
				return false;
			}


			// The substring runs from the last start tag through the end of the last closing tag.
			// Example: start 10, end tag at 40 with length 11 gives a length of 41.
			_lastResponseString = PreProcessXml( xmlData.Substring( startElementIndex, index - startElementIndex + endElement.Length ) );

			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument.LoadXml( _lastResponseString );
				XmlNodeReader reader = new XmlNodeReader( xmlDocument );
				_lastResponseReader = reader;
			}
			catch ( XmlException x )
			{
				// A parse failure still returns true, ending the wait; ReadStatusValue then sees a
				// null reader and returns -255.
				_lastResponseReader = null;
				TelvarenTrace.TraceError( x.Message );
			}

			return true;
		}

		private enum PreProcessStates
		{
			LookingForLT,
			LookingForAttrs,
			LookingForEquals,
			LookingForQuote,
			LookingForAttrEnd
		}

		/// <summary>
		/// We need to check for incorrectly written xml (i.e. xsl:element='ExceptionTimeout' value=38) coming from old CVM software
		/// </summary>
		/// <param name="xml">A string containing xml to be preprocessed as passed from the CVM</param>
		/// <returns>Well-formed xml according to .NET 1.1 is returned if corrections were necessary, the original xml passed in otherwise</returns>
		private string PreProcessXml( string xml )
		{
			// The extra 50 characters of capacity leave room for inserted quotes without early
			// regrowth.
			StringBuilder sb = new StringBuilder( xml, xml.Length + 50 );

			int offset = 0;

			PreProcessStates state = PreProcessStates.LookingForLT;
			// Unquoted values such as value=38 get quotes inserted around them. offset counts the
			// insertions so far, keeping i aligned with the positions in sb.
			for ( int i = 0 ; i < xml.Length ; i++ )
			{
				char c = xml[i];
				switch ( state )
				{
					case PreProcessStates.LookingForLT:
						if ( c == '<' )
						{
							state = PreProcessStates.LookingForAttrs;
						}
						break;

					case PreProcessStates.LookingForAttrs:
						if ( c == ' ' )
						{
							state = PreProcessStates.LookingForEquals;
						}
						else if ( c == '>' )
						{
							state = PreProcessStates.LookingForLT;
						}
						break;

					case PreProcessStates.LookingForEquals:
						if ( c == '=' )
						{
							state = PreProcessStates.LookingForQuote;
						}
						else if ( c == '>' )
						{
							state = PreProcessStates.LookingForLT;
						}
						break;

					case PreProcessStates.LookingForQuote:
						if ( c == '"' )
						{
							// A quoted value returns to attribute scanning; its closing quote is
							// then skipped, because only a space or '>' changes the state there.
							state = PreProcessStates.LookingForAttrs;
						}
						else
						{
							sb.Insert( i + offset++, '"' );
							state = PreProcessStates.LookingForAttrEnd;
						}
						break;

					case PreProcessStates.LookingForAttrEnd:
						if ( c == ' ' )
						{
							sb.Insert( i + offset++, '"' );
							state = PreProcessStates.LookingForEquals;
						}
						else if ( c == '>' )
						{
							sb.Insert( i + offset++, '"' );
							state = PreProcessStates.LookingForLT;
						}
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Attempts a graceful disconnect; failing that, resets the state of the
		/// clients to disconnected and takes no other action (e.g. assumes that an 
		/// abortive close has already been done over the wire).
		/// </summary>
		private void disconnect()
		{
			try
			{
				if ( _socket != null && _socket.Connected )
				{
					try
					{
						_socket.Shutdown( SocketShutdown.Both );
					}
					catch
					{
					}
				}
				if ( _socket != null )
				{
					_socket.Close();
				}
			}
			catch ( Exception x )
			{
				TelvarenTrace.TraceError( "Disconnect: " + x.ToString() );
			}

			// The state is cleared even if shutdown failed, so the client always ends up
			// disconnected.
			_socket = null;
			_connected = false;
		}

		bool _connected;
		IPAddress _remoteIPAddress;
		string _username;
		string _password;
		Socket _socket;
		XmlNodeReader _lastResponseReader;
		string _welcomeBanner;
		/// <summary>
		/// Starts as "" so LastResponseString is never null before the first command.
		/// </summary>
		private string _lastResponseString = "";
		int _timeout = 30000; // 30 secs long enough for CVP
		private readonly Encoding _encoding;
	} // public sealed class TelvarenNativeModeClient
} // namespace Cognex.Telvaren.Net.NativeMode
