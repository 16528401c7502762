using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.System;
using Cognex.Telvaren.NT;
using Cognex.Telvaren.Framework.Settings;
using Cognex.InSight.Data;
using Cognex.InSight.Net;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.NativeMode
{
	/// <exclude/> <summary>
	/// InSight native mode client object.
	/// </summary>
	[GuidAttribute("A0402813-B3CD-4e18-919D-9403B4847E41")]
	public sealed class SolmetorNativeModeClient : IDisposable
	{
		private static readonly TraceSwitch mSwitch = new TraceSwitch("NativeMode", "Trace Level");

		/// <exclude/> <summary>
		/// Constructs an InSight native-mode client.
		/// </summary>
		public SolmetorNativeModeClient()
			: this(IspEncoding.GetEncoding())
		{
		}

		/// <exclude/> <summary>
		/// Constructs an InSight native-mode client using a specific text encoding.
		/// </summary>
		/// <param name="encoding">Specifies the text encoding to use to transmit in-sight commands and interpret responses.</param>
		public SolmetorNativeModeClient(Encoding encoding)
		{
			mEncoding = encoding;
            SolmetorLicense.CheckLicense();
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorNativeModeClient(object obj)
		{
			mEncoding = IspEncoding.GetEncoding();
		}


		/// <summary>
		/// Set only after the socket connects and cleared by disconnect(). Every send and receive
		/// path checks this flag before it touches mSocket.
		/// </summary>
		private bool mConnected;
		private IPAddress mIPAddress;
		private string mUsername;
		private string mPassword;
		private bool mAsynchronous;
		private Socket mSocket;
		private XmlNodeReader mLastResponseReader;
		private string mLastResponseString = "";
		/// <summary>
		/// Milliseconds. GetXmlResponse waits up to this long for the first bytes of each chunk of
		/// a reply, not for the whole reply.
		/// </summary>
		private int mTimeout = 30000; //30 second default timeout.
		private string mWelcomeBanner;
		private readonly Encoding mEncoding;
 		[NonSerialized]
		private OrphanControl mInvoker = null;
		private SolmetorConnectCompletedEventHandler iConnectCompletedEventHandler;
		private bool mUsePasswordEncryption = false;
		

		/// <summary>
		/// Disconnect() also ends up here, so a disposed client can still be reconnected later.
		/// Only the socket and the invoker are released.
		/// </summary>
		void IDisposable.Dispose()
		{
			if (mConnected)
			{
				disconnect();
			}
			DisposeInvoker();
  			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Tries the factory first and falls back to the public constructor. A failure in the
		/// fallback is rethrown to the caller.
		/// </summary>
		private void CreateInvoker()
		{
			try
			{
				mInvoker = OrphanControl.CreateInstance();
			}
			catch (Exception)
			{
				if (mInvoker != null)
				{
					DisposeInvoker();
				}
				try
				{
					mInvoker = new OrphanControl();
				}
				catch (Exception)
				{
					if (mInvoker != null)
					{
						DisposeInvoker();
					}
  					throw;
				}
			}
		}

		/// <summary>
		/// While an asynchronous connect is in flight, the invoker is kept so the completion can
		/// still be marshalled. HandleConnectCompleted clears mAsynchronous first and then calls
		/// this again.
		/// </summary>
		private void DisposeInvoker()
		{
			if ((mInvoker != null) && (!mAsynchronous))
			{
				mInvoker.Dispose();
				mInvoker = null;
			}
		}

		/// <exclude/> <summary>
		/// Fires when the <see cref="ConnectAsynchronous"></see> method finishes its asynchronous operation
		/// </summary>
		public event SolmetorConnectCompletedEventHandler ConnectCompleted
		{
			add
			{
                // Lock-free add: retry the combine until no other thread has swapped the delegate
                // between the read and the CompareExchange.
                SolmetorConnectCompletedEventHandler old = iConnectCompletedEventHandler;
                SolmetorConnectCompletedEventHandler handler;
                do
                {
                    handler = old;
                    SolmetorConnectCompletedEventHandler newValue = (SolmetorConnectCompletedEventHandler)Delegate.Combine(handler, value);
                    old = Interlocked.CompareExchange(ref iConnectCompletedEventHandler, newValue, handler);
                } while (old != handler);
			}
            remove
			{
                // Lock-free remove, using the same compare-and-retry loop as add.
                SolmetorConnectCompletedEventHandler old = iConnectCompletedEventHandler;
                SolmetorConnectCompletedEventHandler handler;
                do
                {
                    handler = old;
                    SolmetorConnectCompletedEventHandler newValue = (SolmetorConnectCompletedEventHandler)Delegate.Remove(handler, value);
                    old = Interlocked.CompareExchange(ref iConnectCompletedEventHandler, newValue, handler);
                } while (old != handler);
			}
		}

		/// <exclude/> <summary>
		/// Gets whether the communications <see cref="Socket"></see> for this client is connected.
		/// </summary>
		/// <value> 
		/// Returns True if an InSight native-mode client is connected to an InSight Vision Sensor.
		/// </value>
		/// <seealso cref="Disconnect"></seealso>
		public bool Connected
		{
			get
			{
				// This getter also detects a socket that dropped underneath the client and resets
				// the state. Reading it can therefore change mConnected.
				if (!mConnected)
					return false;

				if (!mSocket.Connected)
				{
					disconnect();
					return false;
				}

				return true;
			}
		}

		/// <exclude/> <summary>
		/// Gets the welcome banner from the In-Sight vision sensor.
		/// </summary>
		/// <value>
		/// The welcome message that was sent to the PC after initiating a Telnet connection to the vision sensor. 
		/// This value is included in the welcome message only if you specify <B>Welcome Banner</B> on the <B>
		/// Network Settings</B> panel of the In-Sight Explorer.
		/// </value>
		/// <remarks>This property is read-only.</remarks>
		public string WelcomeBanner
		{
			get
			{
				return mWelcomeBanner;
			}
		}

		/// <exclude/> <summary>
		/// Gets the username used to log into the In-Sight sensor.
		/// </summary>
		public string Username
		{
			get
			{
				return mUsername;
			}
		}

		/// <exclude/> <summary>
		/// Gets the password used to log into the In-Sight sensor.
		/// </summary>
		public string Password
		{
			get
			{
				return mPassword;
			}
		}

		/// <exclude/> <summary>
		/// Gets the remote IP address
		/// </summary>
		/// <remarks>The address is only valid when <see cref="Connected"></see> is <b>true</b>.</remarks>
		[ComVisible(false)]
		public IPAddress RemoteIPAddress
		{
			get
			{
				return mIPAddress;
			}
		}

		/// <exclude/> <summary>
		/// Gets the IP address, in string form, of the remote server to which this client is 
		/// connected.
		/// </summary>
		/// <value>
		/// A <b>String</b> representing the IP address of the remote server to which this client is 
		/// connected or an empty <b>String</b> if no address is known.
		/// </value>
		/// <seealso cref="Connected"></seealso>
		/// <remarks>This property is read-only.</remarks>
		public string RemoteIPAddressString
		{
			get
			{
				return (mIPAddress != null) ? mIPAddress.ToString() : "";
			}
		}

		/// <exclude/> <summary>
		/// Obtains an <b>XmlNodeReader</b> for the XML response to the last command that was 
		/// executed.
		/// </summary>
		/// <value>
		/// An <b>XmlNodeReader</b> for the XML response to the last command that was executed or 
		/// <b>Nothing</b> if the send and response mode of the last call was ASCII and not XML.
		/// </value>
		[ComVisible(false)]
		public XmlNodeReader LastResponseReader
		{
			get
			{
				return mLastResponseReader;
			}
		}

		/// <exclude/> <summary>
		/// Obtains the XML response string to the last command that was executed.
		/// </summary>
		/// <value>
		/// The string containing the XML response from the last command that was executed.
		/// </value>
		public string LastResponseString
		{
			get
			{
				return mLastResponseString;
			}
		}

		/// <exclude/> <summary>
		/// Gets or sets the amount of time, in milliseconds, that the InSight native-mode client waits 
		/// for the In-Sight vision sensor to respond to a command.
		/// </summary>
 		public int Timeout
 		{
 			get
 			{
 				return mTimeout;
 			}
 			set
 			{
 				// The check looks at the incoming value. Zero or negative timeouts are rejected.
 				if (value <= 0)
 				{
 					throw new ArgumentOutOfRangeException(Strings.TimeoutValue());
 				}
 				mTimeout = value;
 			}
 
 		}
 
		/// <exclude/> <summary>
		/// UsePasswordEncryption
		/// </summary>
 		public bool UsePasswordEncryption
		{
			get
			{
				return mUsePasswordEncryption;
			}
			set
			{
				mUsePasswordEncryption = value;
			}
		}

		/// <exclude/> <summary>
		/// Connects the InSight native-mode client to an In-Sight vision sensor.
		/// </summary>
		/// <param name="address"> The Internet Protocol (IP) address of the In-Sight vision sensor to 
		/// which the InSight native-mode client attempts to connect.
		/// </param>
		/// <param name="username">The username, if required, used to log into the In-Sight vision 
		/// sensor.
		/// </param>
		/// <param name="password">The password that corresponds to username, if username is required. </param>
		/// <remarks>
		/// <para>Assuming that the In-Sight vision sensor at address is online, after the client 
		/// connects to the sensor <b>Connected</b> is set to True. The sensor then sends the 
		/// <see cref="WelcomeBanner"/> to the client. The username and password are sent to the 
		/// sensor. If they match one of the logins listed as an In-Sight explorer setting for the 
		/// sensor, then the sensor sends a "User Logged In" message. Otherwise, an exception is raised.</para>
		/// <para>If the In-Sight vision sensor at address is offline, an exception is raised and 
		/// <b>Connected</b> is set to False.</para>
		/// </remarks>
		/// <example>
		/// <para>This example uses the <see cref="SolmetorNativeModeClient"></see> to connect to a 
		/// In-Sight vision sensor.</para>
		/// <code>
		/// Declarations Section
		/// (Not inside a subprocedure.)
		/// SolmetorNativeModeClient m_Sensor = new SolmetorNativeModeClient();
		/// 
		/// // Insert code here to show a dialog that requests the IP address for the In-Sight vision 
		/// sensor.
		/// // Also, request the username and password, if the InSight vision sensor is configured 
		/// // to require a login.
		/// 
		/// // Connect to the In-Sight vision sensor at address hostIP with the specified username.
		/// m_Sensor.Connect(hostIP, username, password);
		/// </code>
		/// </example>
		/// <seealso cref="Disconnect"/>
		/// <seealso cref="Connected"/>
		/// <seealso cref="ConnectAsynchronous"/>
		[ComVisible(false)]
		public void Connect(IPAddress address, string username, string password)
		{
			// The first attempt uses the standard Telnet port 23.
			try
			{
				Connect(address, username, password, 23);
			}
			catch (SolmetorNetworkException ex)
			{
				if (ex.InnerException is SocketException)
				{
					// 10061 is the Winsock "connection refused" error. In that case the camera's
					// status service is asked which Telnet port it uses, and the connect is
					// retried on that port.
					if (((SocketException)ex.InnerException).ErrorCode == 10061)
					{
						int port = 23;
						using (SolmetorMachineStatusClient machStatus = new SolmetorMachineStatusClient())
						{
							machStatus.Connect(address);
							SolmetorMachineStatus status = machStatus.GetStatusBuffer(0);
							// With no status buffer, the original refusal is rethrown unchanged.
							if (status == null)
								throw;

							port = status.TelnetPort;
						}

						// The retry only happens when the reported port differs, so a camera that
						// really refuses port 23 does not loop.
						if (port != 23)
						{
							Connect(address, username, password, port);
						}
						else
						{
							throw;
						}
					}
					else
					{
						throw;
					}
				}
				else
				{
					throw;
				}
			}
		}

		/// <exclude/> <summary>
		/// Connects the InSight native-mode client to an InSight vision sensor with a specified 
		/// host name.
		/// </summary>
		/// <param name="hostname">The host name of the In-Sight vision sensor to which the InSight 
		/// native-mode client attempts to connect.</param>
		/// <param name="username">The username, if required, used to log into the vision sensor.</param>
		/// <param name="password">The password that corresponds to username, if username is required. </param>
		/// <seealso cref="Connect(IPAddress, string, string)"/>
		/// <seealso cref="Disconnect"/>
		/// <seealso cref="ConnectAsynchronous"/>
		/// <seealso cref="Connected"/>
        public void Connect(string hostname, string username, string password)
        {
            IPAddress address = SolmetorInSight.DnsResolve(hostname);
            Connect(address, username, password);
        }

		[ComVisible(false)]
		private void Connect(IPAddress address, string username, string password, int port)
		{
			try
			{
				// The ping runs before the socket is opened, so an unreachable host fails early.
				// Any failure ends in the catch blocks below, which always disconnect.
				SolmetorPing.PingHost(address, 30);
				Connect(address, port);
				mIPAddress = address;
				// The stored credentials are the plain values with null turned into empty.
				// Encryption only changes the local copy that is sent.
				mUsername = (username != null) ? username : "";
				mPassword = (password != null) ? password : "";

				if (UsePasswordEncryption)
				{
					password = Telephone.CallAndPrefix(password, mEncoding);
				}
				// The bytes are built from the parameters. A null username or password is sent as
				// a bare CRLF.
				byte[] usernameBytes = mEncoding.GetBytes(username + "\r\n");
				byte[] passwordBytes = mEncoding.GetBytes(password + "\r\n");

				byte[] buffer = new byte[256];
				// The first receive is expected to hold the banner and, usually, the "User: "
				// prompt. At most 256 bytes are read per receive.
				int bytesReceived = mSocket.Receive(buffer, 256, 0);
				int loginPrompt = -1;
				string allData = mEncoding.GetString(buffer, 0, bytesReceived);
        		string[] lines = allData.Split('\r', '\n');
				if (lines.Length > 0)
				{
					// The banner is the text before the first CR or LF of the first packet. It is
					// set even if the login later fails.
					mWelcomeBanner = lines[0];
				}

				loginPrompt = allData.IndexOf(Strings.NL("User: "));
				if (loginPrompt < 0)
				{
					loginPrompt = allData.IndexOf(Strings.NL("Welcome"));
					if (loginPrompt >= 0)
					{
						// welcome banner could be on separate packet
						bytesReceived = mSocket.Receive(buffer, 256, 0);
						allData = allData + mEncoding.GetString(buffer, 0, bytesReceived);
						// The search starts at the "Welcome" position, so a "User: " that appeared
						// earlier in the banner text is not matched.
						loginPrompt = allData.IndexOf(Strings.NL("User: "), loginPrompt);
					}
				}

				if (loginPrompt < 0)
				{
					throw new SolmetorNetworkException();
				}

				mSocket.Send(usernameBytes, usernameBytes.Length, 0);
        		bytesReceived = mSocket.Receive(buffer, 256, 0);
				allData = allData + mEncoding.GetString(buffer, 0, bytesReceived);
				// "Password: " must follow the user prompt. If it is missing, the camera rejected
				// the username. The true flag marks it as a username failure.
				int bannerIndex = allData.IndexOf(Strings.NL("Password: "), loginPrompt);

				if (bannerIndex < 0)
				{
					throw new SolmetorInvalidLogonException(Strings.InvalidUsername(), true);
				}

				mSocket.Send(passwordBytes, passwordBytes.Length, 0);
				bytesReceived = mSocket.Receive(buffer, 256, 0);
				allData = allData + mEncoding.GetString(buffer, 0, bytesReceived);
				// "User Logged In" is searched from after the password prompt. If it is missing,
				// the login fails as a password error (flag false).
				int loggedIn = allData.IndexOf(Strings.NL("User Logged In\r\n"), bannerIndex);
				if (loggedIn < 0)
				{
					throw new SolmetorInvalidLogonException(Strings.InvalidPassword(), false);
				}

				// Switches the session to XML replies. Every later reply is parsed by
				// GetXmlResponse and ReadStatusValue on that basis.
				SendCommand(Strings.NL("PUT XML 2\r\n"));
			}
			catch (SolmetorException)
			{
				// Disconnect, and then Rethrow
				disconnect();
				throw;
			}
			catch (Exception exception)
			{
				// Disconnect and then throw Solmetor Network exception.
				disconnect();
				throw new SolmetorNetworkException(exception);
			}
		}

		/// <exclude/> <summary>
		/// Connects the InSight native-mode client to an In-Sight vision sensor asynchronously.
		/// </summary>
		/// <param name="hostname">The host name of the In-Sight vision sensor to which the InSight 
		/// native-mode client attempts to connect.</param>
		/// <param name="username">The username, if required, used to log into the In-Sight vision 
		/// sensor.
		/// </param>
		/// <param name="password">The password that corresponds to username, if username is required. </param>
		/// <remarks>
		/// <para>When the connection attempt finishes, the <see cref="ConnectCompleted"/> event fires. 
		/// If the attempt failed, <b>Error "SolmetorConnectCompletedEventArgs.Error"</b> is set to the 
		/// exception; otherwise it is Nothing. A handler must be attached to 
		/// <see cref="ConnectCompleted"/> before this method is called.</para>
		/// </remarks>
		/// <example>
		/// <para>This example uses the <see cref="SolmetorNativeModeClient"></see> to connect to an 
		/// In-Sight vision sensor asynchronously.</para>
		/// <code>
		/// Declarations Section
		/// (Not inside a subprocedure.)
		/// // Insert code here to specify that this object's ConnectAsynchronous() event should be 
		/// monitored WithEvents.
		/// SolmetorNativeModeClient m_Sensor = new SolmetorNativeModeClient();
		/// 
		/// // Insert code here to show a dialog that requests the IP address for the In-Sight 
		/// vision sensor.
		/// // Also, request the username and password, if the InSight vision sensor is configured 
		/// // to require a login.
		/// 
		/// // Asynchronously connect to the In-Sight vision sensor at address hostIP with username 
		/// and password.
		/// m_Sensor.ConnectAsynchronous(hostIP, username, password);
		/// 
		/// User-defined procedure to handle the ConnectCompleted() event.
		/// protected void ConnectCompleted(Object sender, SolmetorConnectCompletedEventArgs e)
		/// {
		/// try
		///	{
		/// // Check whether the asynchronous connection was canceled by the user.
		/// 	If(!e.Cancelled)
		///		{
		/// 		// The connection was not canceled. 
		/// 
		///			// Check whether any errors occurred.
		///			if(e.Error == null)
		///			{
		/// 				// No errors occurred, so continue.
		/// 			}
		///			// An error occurred, so print error information.
		///			Exception ex = e.Error;
		///			string message = (ex.Message != null) ? ex.Message : "Error connecting to the In-
		/// Sight vision sensor.";
		///			MessageBox.Show(message, "In-Sight Local Port");
		///		}
		/// // The asynchronous connection was canceled, so print a message.
		/// else
		///		{
		/// 		MessageBox.Show("Connection canceled.", "In-Sight Local Port");
		///		}
		///	}
		/// catch (Exception ex)
		/// {
		///		MessageBox.Show(ex.ToString());
		///	}
		/// }
		/// </code>
		/// </example>
		/// <seealso cref="Connect(IPAddress, string, string)"/>
		/// <seealso cref="Disconnect"/>
		/// <seealso cref="Connected"/>
		public void ConnectAsynchronous(string hostname, string username, string password)
		{
            // Name resolution runs on the caller's thread, so a DNS failure is thrown
            // synchronously rather than reported through the event.
            IPAddress address = SolmetorInSight.DnsResolve(hostname);
            // The invoker must exist on the calling thread before the worker starts, so the
            // completion can be marshalled back to it.
            if (mInvoker == null)
			{
				CreateInvoker();
			}
 			// Fails fast when no handler is attached, because the result of an asynchronous
 			// connect is only delivered through the event.
 			if (iConnectCompletedEventHandler == null)
 			{
 				throw new InvalidOperationException(Strings.NeedConnectCompleted());
 			}
 			try
 			{
 				ConnectHandler connectHandler = new ConnectHandler(AsyncConnect);
 				// Set before BeginInvoke so DisposeInvoker cannot release the invoker while the
 				// worker is running. It is reset on failure to start.
 				mAsynchronous = true;
 				connectHandler.BeginInvoke(address, username, password, 
 					Thread.CurrentThread, 
					new AsyncCallback(AsyncConnectComplete), connectHandler);
 			}
 			catch (Exception)
 			{
 				mAsynchronous = false;
 				throw;
 			}
		}

		private delegate void ConnectHandler(IPAddress address, string username,
			string password, Thread guiThread);

		private void AsyncConnect(IPAddress address, string username, 
			string password, Thread guiThread)
		{
			// Gives the worker the calling thread's culture so that resource strings and messages
			// match.
			SolmetorInSight.SetCurrentCulture(guiThread);
 			Exception error=null;
 			try
 			{
 				// The lock keeps two asynchronous connects on the same client from interleaving
 				// their login exchanges.
 				lock (this)
 				{
 					// The address is re-parsed into a fresh instance before use on the worker
 					// thread.
 					Connect(IPAddress.Parse(address.ToString()), username, password);
 				}
 			}
 			catch (Exception ex)
 			{
 				error = ex;
 			}
			finally
			{
				// Runs in finally so the event fires exactly once, whether the connect succeeded
				// or failed. On failure the exception is passed in the event arguments.
				FireImmediateConnectCompleted(new SolmetorConnectCompletedEventArgs(error));
			}
		}

		private void AsyncConnectComplete(IAsyncResult ar)
		{
			// EndInvoke must be called to complete the asynchronous delegate. Its exceptions were
			// already captured and reported in AsyncConnect.
			ConnectHandler connectHandler = (ConnectHandler)ar.AsyncState;
			try
 			{
 				connectHandler.EndInvoke(ar);
 			}
			catch (Exception)
			{
				// Any AsynConnectErrors that matter are handled in the callback.
			}
		}

		private void FireImmediateConnectCompleted(SolmetorConnectCompletedEventArgs e)
		{
			// The invoker is not required when the connect completed on the thread that owns it.
			// In that case, or with no invoker, the handlers run directly with a null sender.
			if ((mInvoker != null) && mInvoker.InvokeRequired)
			{
				// A disposed invoker can no longer marshal. In that case the event is silently
				// dropped.
				if (!mInvoker.IsDisposed)
				{
					mInvoker.Invoke(new SolmetorConnectCompletedEventHandler(HandleConnectCompleted), 
						new object[] {this, e});
				}
			}
			else
			{
				HandleConnectCompleted(null, e);
			}
		}

		private void HandleConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
		{
			// Cleared before DisposeInvoker so the invoker can be released now that the operation
			// is finished.
			mAsynchronous = false;
 			DisposeInvoker();
 			if (iConnectCompletedEventHandler != null)
 			{
	 			SolmetorConnectCompletedEventHandler handler = null;
	 			// Each handler is called separately, so one that throws cannot stop the rest. Its
	 			// exception goes to the library's unhandled-exception alert.
	 			foreach (Delegate d in iConnectCompletedEventHandler.GetInvocationList())
	 			{
	 				handler = (SolmetorConnectCompletedEventHandler) d;
	 				try
	 				{
	 					handler(sender, e);
	 				}
	 				catch (Exception ex)
	 				{
						SolmetorInSight.UnhandledExceptionAlert(ex, Strings.NL("ConnectCompleted"));
	 				}
	 			}
 			}
 		}

		/// <exclude/> <summary>
		/// Disconnects the InSight native-mode client from an In-Sight vision sensor. 
		/// </summary>
		/// <seealso cref="Connect(IPAddress, string, string)"/>
		/// <seealso cref="Connected"/>
		/// <seealso cref="Connected"/>
		public void Disconnect()
		{
			((IDisposable)this).Dispose();
		}

		/// <exclude/> <summary>
		/// Sends a command to the In-Sight vision sensor to which the InSight native-mode client is 
		/// connected.
		/// </summary>
		/// <param name="command">The command to send to the vision sensor. The SolmetorNativeModeClient 
		/// does not validate these commands, but the vision sensor can return a natived mode error 
		/// code if it receives an improperly formatted command.</param>
		/// <returns>The XML formatted message the vision sensor sends in response to command or 
		/// Nothing for the reset command.
		/// </returns>
		/// <remarks>The XML formatted messages that the vision sensor sends in response to the 
		/// commands that are valid for InSight native-mode commands are documented in <see 
		/// cref="ISolmetorNativeMode"></see> and <see cref="ISolmetorNativeModeEx"></see>.</remarks>
		/// 
		/// <seealso cref="GetXmlResponse"/>
		/// <seealso cref="ReadStatusValue"/>
		public string SendCommand(string command)
		{
			// A null command is sent as a bare CRLF.
			command = (command != null) ? command : "";
			
			if (!mConnected)
			{
				throw new SolmetorNotConnectedException();
			}

			// Commands are terminated here if needed, so callers may pass "GO" or "GO\r\n".
			if (!command.EndsWith(Strings.NL("\r\n")))
				command += "\r\n";

			SendCommandNoWait(command);
			
			// return immediately if this is an RT command
			if (command.ToUpper(System.Globalization.CultureInfo.InvariantCulture) == Strings.NL("RT\r\n"))
			{
				return null;
			}
			
			// Obtain Response.
			GetXmlResponse();
			return mLastResponseString;
		}

		/// <exclude/> <summary>
		/// Returns the status value from the most recent XML response from an In-Sight vision 
		/// sensor.
		/// </summary>
		public short ReadStatusValue()
		{
			// -255 means that no parsed reply is available. The same value is the default Status
			// of a response exception.
			if (mLastResponseReader == null)
				return -255;

			// Walks the reply as Response, then Status, then the status text. The reader is left
			// positioned past the status, so callers can read further nodes after it.
			try
			{
				mLastResponseReader.Read();
				if (mLastResponseReader.Name != Strings.NL("Response"))
				{
					throw new SolmetorNativeModeResponseException();
				}
				mLastResponseReader.Read();
				if (mLastResponseReader.Name != Strings.NL("Status"))
				{
					throw new SolmetorNativeModeResponseException();
				}
				mLastResponseReader.Read();

 				// The status is parsed as a signed 16-bit number. Non-numeric or out-of-range text
 				// is wrapped as a response exception.
 				short statusVal = Convert.ToInt16(mLastResponseReader.Value, CultureInfo.InvariantCulture);
				mLastResponseReader.Read();
				return statusVal;
			}
			catch (SolmetorNativeModeResponseException)
			{
				throw;
			}
			catch (Exception exception)
			{
				throw new SolmetorNativeModeResponseException(exception);
			}
		}

		internal bool ResponseBytesAvailable
		{
			get
			{
				// A null socket counts as no data, so polling after disconnect returns false
				// instead of throwing.
				if ((mSocket == null) || (mSocket.Available <= 0))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		internal void Connect(IPAddress address, int port)
		{
			if (address == null)
			{
				throw new SolmetorNetworkException(Strings.IPAddressNotSpecified());
			}
			// Reconnecting on a connected client first tears down the old session through Dispose.
			if (mConnected)
			{
				// we are already connected
				Disconnect();
			}

			try
			{
				// IPv4 only.
				mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				mSocket.Connect(new IPEndPoint(address, port));
				mConnected = true;
			}
			catch (Exception exception)
			{
				throw new SolmetorNetworkException(exception);
			}
		}

		internal void SendCommandNoWait(string command)
		{
			if (!command.EndsWith(Strings.NL("\r\n")))
				command += Strings.NL("\r\n");

			try
			{
				byte[] bytes = mEncoding.GetBytes(command);
				mSocket.Send(bytes, bytes.Length, 0);
			}
			catch (Exception exception)
			{
				throw new SolmetorNetworkException(exception);
			}
		}

		/// <summary>
		/// Blocks until numBytes arrive or the peer closes. On an early close, the rest of the
		/// buffer stays zero and nothing reports the short count.
		/// </summary>
		internal byte[] GetResponseBytes(int numBytes)
		{
			if (!mConnected)
				return null;

			byte[] buffer = new byte[numBytes];
			try
			{
				int bytesRead = 0;
				while (bytesRead < numBytes)
				{
					// Each receive fills from where the last one stopped, so partial TCP reads are
					// stitched together in order.
					int rc = mSocket.Receive(buffer, bytesRead, buffer.Length - bytesRead, 0);
					if (rc <= 0)
						break;
					else
						bytesRead += rc;
				}
			}
			catch (Exception exception)
			{
				throw new SolmetorNetworkException(exception);
			}
			return buffer;
		}

		internal string GetRawResponseLine()
		{
			if (!mConnected)
				return null;

			if (!mSocket.Connected)
			{
				disconnect();
				return null;
			}

			// read a character at a time until LF is discovered.

			byte[] returnBytes = new byte[16];
			byte[] singleByte = new byte[1];
			int numBytes = 0;
			int recd;

			try
			{
				do
				{
					// Receiving 0 bytes means the peer closed the connection. The socket is shut
					// down, and the check after the loop turns that into a null return.
					recd = mSocket.Receive(singleByte, 1, 0);
					if (recd == 0)
					{
						// Close socket here.
						try
						{
							mSocket.Shutdown(SocketShutdown.Both);
							break;
						}
						catch
						{
							break;
						}
					}

					if (numBytes == returnBytes.Length)
					{
						byte[] newBuffer = new byte[returnBytes.Length * 2];
						Array.Copy(returnBytes, 0, newBuffer, 0, returnBytes.Length);
						returnBytes = newBuffer;
					}

					returnBytes[numBytes++] = singleByte[0];

				} while (returnBytes[numBytes - 1] != 10);
			}
			catch (Exception exception)
			{
				throw new SolmetorNetworkException(exception);
			}

 			// After a close seen mid-line, the partial line is discarded and the client is reset.
 			if (!mSocket.Connected) 
 			{
 				disconnect();
 				return null;			
 			}

   			string returnData = mEncoding.GetString(returnBytes, 0, numBytes);

			return (returnData.Trim());
		}

		/// <exclude/> <summary>
		/// Gets or sets whether the in-sight is online.
		/// </summary>
		/// <value> 
		/// True if the native-mode client is connected and the In-Sight vision sensor is online.
		/// </value>
		/// <seealso cref="Connect"/>
		/// <seealso cref="Connected"/>
		/// <seealso cref="Disconnect"/>
		public bool NativeOnline
		{
			get
			{
				try
				{
					// GO is the command used to read the online state. Its reply is checked for
					// status first, then the node after it is read.
					SendCommand(Strings.NL("GO"));
					ReadStatusValue();

					try
					{
						// The first read moves past the closing Status node and the second lands
						// on the value that follows. "1" means online.
						mLastResponseReader.Read();
						mLastResponseReader.Read();
					}
					catch (Exception exception)
					{
						throw new SolmetorNativeModeResponseException(exception);
					}

					return mLastResponseReader.Value.Equals(Strings.NL("1"));
				}
				finally
				{
					// The reader is released even when parsing throws, so a stale reply is not
					// read by a later ReadStatusValue.
					DisposeLastResponseReader();
				}
			}
			set
			{
				try
				{
					string command = (value)? Strings.NL("SO1") : Strings.NL("SO0");
					SendCommand(command);
 					short returnVal = ReadStatusValue();
 					// Only status -6 is treated as a refused online or offline change. Other
 					// statuses are not checked here.
 					if (returnVal == -6)
 					{
 						throw new SolmetorNativeModeResponseException(-6);
 					}
				}
				finally
				{
					DisposeLastResponseReader();
				}
			}
		}

		private void DisposeLastResponseReader()
		{
			if (mLastResponseReader != null)
			{
				mLastResponseReader.Close();
				mLastResponseReader = null;
			}
		}

		/// <exclude/> <summary>
		/// Resets the In-Sight system.
		/// </summary>
		/// <remarks>
		/// <para>If the InSight native-mode client successfully resets the vision sensor, the 
		/// vision sensor is restarted and the network connection is lost. After the connection is 
		/// lost, it is necessary to reconnect to the sensor to continue communications.</para>
		/// </remarks>
		public void ResetSystem()
		{
			SendCommand(Strings.NL("RT"));
            // Waits 15 seconds for any reply. A camera that resets sends nothing, while one that
            // refuses answers with an error reply.
            bool avail = WaitForResponseBytes(15000);
			if (avail)
			{
				GetXmlResponse();
				short errorCode = ReadStatusValue();
				// A reply means that the reset was refused. The message says that full access is
				// required, and the camera's status is attached.
				throw new SolmetorNativeModeResponseException(Strings.UserNeedsFullAccess(), errorCode);
			}
			{
				DisposeLastResponseReader();
				disconnect();
			}
		}

		private void GetXmlResponse()
		{
			StringBuilder responseString = new StringBuilder("");
			mLastResponseString = "";
			// Cleared first so that a timeout or error does not leave the previous reply visible
			// to ReadStatusValue.
			mLastResponseReader = null;
			
			// Loop here until we get Response.
			while (true)
			{
				// Wait until some bytes appear on socket.
				bool dataAvailable = WaitForResponseBytes(mTimeout);
				
				// The timeout applies to each wait for bytes. A reply that keeps trickling in can
				// take longer than mTimeout in total.
				if (!dataAvailable)
				{
					// waited for too long with no response
					throw new SolmetorNativeModeTimeoutException();
				}

				// We have some response bytes.  Add them to the buffer to look for 
				// the XML delimiters: "<Response>" and "</Response>".
				byte[] rawBytes = GetRawResponse();
				// No bytes were read even though data was reported. The loop goes back to waiting.
				if (rawBytes == null)
				{
					continue;
				}
				if (rawBytes.Length == 0)
				{
					continue;
				}
				
				// The XML delimiters: "<Response>" and "</Response>".
				responseString.Append(mEncoding.GetChars(rawBytes, 0, rawBytes.Length));

				// This implementation can rely on the fact that "<Response>" and "</Response>" 
				// are always placed by themselves at the start of a packet and at the end of a 
				// packet, respectively.  This loop should have one of the following five outcomes:
				//
				// 1) someone sent in data but it is not this XML response.
				//
				// 2) This and all previous packets do not contain "<Response>" or "</Response>".
				//
				// 3) This is the first or some other previous packet that contains 
				// "<Response>"...but possibly not "</Response>".
				//
				// 4) A packet, possibly this one, contains "<Response>" and "</Response>".  
				// However, some packets between them could be missing, which will cause the 
				// reader to fail in PopulateReader.  The loop will continue waiting for already 
				// queued packets and eventually timeout with a native mode timeout.
				// So far, this case has only been seen when a bogus client calls Receive() on
				// the socket in this object.
				//
				// 5) The last, and in fact typical, case, where "<Response>" and "</Response>" 
				// are both found and the response can be and is parsed.

				string strResponseString = responseString.ToString();

				// Text with no '<' at all cannot be an XML reply. It fails at once with status -1
				// instead of waiting for a timeout.
				if (strResponseString.IndexOf('<') < 0)
				{
					throw new SolmetorNativeModeResponseException(Strings.XmlResponseError(), -1);
				}

				// Check for presence of "<Response>" and "</Response>".  Searching from the back is 
				// an optimization to get quickly past corrupt data that could actually contain an 
				// XML start delimiter.

				if (PopulateReader(strResponseString, Strings.NL("<Response>"), Strings.NL("</Response>")))
				{
					break;
				}
			}
		}

		/// <exclude/>
		private bool WaitForResponseBytes(int millisecondsTimeout)
		{
			//Really don't have select in CF.  The compact framework does not provide
			//a periodic for components, and creating a thread to do it seems too wacky for
			//just this purpose.  Therefore, sleep in whatever increments and test if ready
			//until no time left otherwise.
			for (System.Int32 ms = millisecondsTimeout; ms >= 0; ms -= 25)
			{
				if ( ms >= 25 )
					Thread.Sleep(25);
				else
					Thread.Sleep(ms);
				if ( ResponseBytesAvailable )
					return ResponseBytesAvailable;
			}

			return ResponseBytesAvailable;
		}

		private byte[] GetRawResponse()
		{
			if (!mConnected)
				return null;

			byte[] returnBytes = null;
			try
			{
				// Reads only what is already buffered, so this never blocks. Null means nothing
				// was waiting.
				if (mSocket.Available > 0)
				{
					// We have some response bytes.  Add them to the buffer to look for 
					// the XML delimiters: "<Response>" and "</Response>".
					Int32 availBytes = mSocket.Available;
					returnBytes = new byte[availBytes];
					Int32 bytesRead = mSocket.Receive(returnBytes, availBytes, 0);
					//repackage if received bytes was actually less than available bytes
					if (bytesRead < availBytes)
					{
						//transfer non-zero to new array, trimming is too expensive
						byte[] nonZeroReturnBytes = new byte[bytesRead];
						Array.Copy(returnBytes, 0, nonZeroReturnBytes, 0, bytesRead);
						returnBytes = nonZeroReturnBytes;
					}
				}
			}
			catch (Exception exception)
			{
				throw new SolmetorNetworkException(exception);
			}

			return returnBytes;
		}

		private bool PopulateReader(string xmlData, string element, string endElement)
		{
			// LastIndexOf picks the newest reply when earlier data sits in the buffer. The start
			// and end tags are searched independently.
			int startIndex = xmlData.LastIndexOf(element);
			if (startIndex < 0)
			{
				// No response yet...
				return false;
			}

			int endIndex = xmlData.LastIndexOf(endElement);
			if (endIndex < startIndex)
			{
				// No response yet...
				return false;
			}

			// We have the whole response.  So let us parse it.
			mLastResponseString = PreProcessXml(xmlData.Substring(startIndex, (endIndex - startIndex) + endElement.Length));

			try
			{
				XmlDocument myDocument = new XmlDocument();

				myDocument.LoadXml(mLastResponseString);
				XmlNodeReader xmlReader = new XmlNodeReader(myDocument);
				mLastResponseReader = xmlReader;
			}
			catch (XmlException)
			{
				// The real time image stream can deliver an image in the middle of an XML
				// response. This causes 2 responses to occur and a problem with XmlNodeReader
				// because there are two root nodes in the combined response.
				mLastResponseReader = null;
			}

			return true;
		}

		/// <summary>
		/// States for the quoting pass, which walks each tag's name, then its attribute names, '='
		/// and values.
		/// </summary>
		private enum PreProcessStates
		{
			LookingForLT,
			LookingForAttrs,
			LookingForEquals,
			LookingForQuote,
			LookingForAttrEnd
		}

		/// <summary>
		/// Adds missing quotes around attribute values so that the XML can be parsed.
		/// </summary>
		private string PreProcessXml(string xml)
		{
			StringBuilder fixedXml = new StringBuilder(xml);
			// Each insert shifts later characters by one. Positions in the builder are i plus the
			// number of quotes inserted so far.
			Int32 offset = 0; //when inserting the string index is a little off, so maintain additional offset

			PreProcessStates state = PreProcessStates.LookingForLT;

			for (int i = 0; i < xml.Length; ++i)
			{
				char c = xml[i];
				switch (state)
				{
					case PreProcessStates.LookingForLT:
						if (c == '<')
						{
							state = PreProcessStates.LookingForAttrs;
						}
						break;
					case PreProcessStates.LookingForAttrs:
						if (c == ' ')
						{
							state = PreProcessStates.LookingForEquals;
						}
						else if (c == '>')
						{
							state = PreProcessStates.LookingForLT;
						}
						break;
					case PreProcessStates.LookingForEquals:
						if (c == '=')
						{
							state = PreProcessStates.LookingForQuote;
						}
						else if (c == '>')
						{
							state = PreProcessStates.LookingForLT;
						}
						break;
					case PreProcessStates.LookingForQuote:
						if (c == '"')
						{
							state = PreProcessStates.LookingForAttrs;
						}
						else
						{
							fixedXml.Insert(i + offset++, "\"");
							// Insert quote
							state = PreProcessStates.LookingForAttrEnd;
						}
						break;
					case PreProcessStates.LookingForAttrEnd:
						if (c == ' ')
						{
							fixedXml.Insert(i + offset++, "\"");
							// Insert quote
							state = PreProcessStates.LookingForEquals;
						}
						else if (c == '>')
						{
							fixedXml.Insert(i + offset++, "\"");
							// Insert quote
							state = PreProcessStates.LookingForLT;
						}
						break;
				}
			}
			
			return fixedXml.ToString();
		}

		/// <summary>
		/// Shuts the socket down and closes it. Errors are swallowed so that this can run from
		/// catch blocks and Dispose. The fields are always reset at the end.
		/// </summary>
		private void disconnect()
		{
			try
			{
				// Disconnect from TCP socket and TELNET session.
				if (mSocket != null)
				{
					if (mSocket.Connected)
					{
						try
						{
							mSocket.Shutdown(SocketShutdown.Both);
						}
						catch
						{
						}
					}
					mSocket.Close();
				}
			}
			catch (Exception)
			{
				// This cannot fail.
			}

			mSocket = null;
			mConnected = false;
		}

	}
}
