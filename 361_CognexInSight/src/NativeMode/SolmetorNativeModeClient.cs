namespace Cognex.InSight.NativeMode
{
    using Cognex.Telvaren.Exceptions;
    using Cognex.Telvaren.Net;
    using Telephone = Cognex.InSight.FirmwareUpdate.Internal.Telephone;
    using Cognex.Telvaren.Net.Implementation;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Net;
    using Cognex.InSight.Resources;

    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Xml;

    /// <summary>
    /// Represents a Cognex Native Mode (SensorView, InSight Explorer, (http://&lt;Insight-IP-No&gt;/hlp/5-Command-Set-Reference.htm) compatible command interface.
    /// </summary>
    /// <remarks>
    /// <para>Open a Telnet connection over which you can transmit constructed semi-ASCII Native Mode commands and receive Native Mode responses.</para>
    /// <para>The connection is opened on Telnet port 23; if that port refuses the connection, the port advertised by the device's
    /// machine status service is used instead.</para>
    /// <para>Please see the most recent In-Sight Command Set documentation, available from <c>http://&lt;In-Sight-IP-No&gt;/hlp/5-Command-Set-Reference.htm</c>, for details.</para>
    /// <para>See the section in the In-Sight <c>Command Set Reference</c> entitled <c>Native Mode Commands</c> for a complete command list.</para>
    /// </remarks>
    [Guid("A0402813-B3CD-4e18-919D-9403B4847E41")]
    public sealed class SolmetorNativeModeClient : IDisposable
    {
        private static readonly TraceSwitch mSwitch = new TraceSwitch("NativeMode", "Trace Level");
        private bool mConnected;
        private IPAddress mIPAddress;
        private string mUsername;
        private string mPassword;
        private Socket mSocket;
        private XmlNodeReader mLastResponseReader;
        private string mLastResponseString = "";
        private string mWelcomeBanner;
        private readonly Encoding mEncoding;
        private int mTimeout = 30000; // default to 30 seconds
        [NonSerialized]
        private SynchronizationContext mMainThreadContext;
        private bool mUsePasswordEncryption;

        private delegate void ConnectHandler(IPAddress address, string username, string password, Thread guiThread);

        /// <summary>
        /// Creates a new instance of a <see cref="SolmetorNativeModeClient"/> object.
        /// </summary>
        public SolmetorNativeModeClient() : this(IspEncoding.GetEncoding())
        {
        }

        /// <summary>
        /// Creates a new instance of a <see cref="SolmetorNativeModeClient"/> object with the specified <see cref="Encoding"/>.
        /// </summary>
        /// <param name="encoding">Text encoding used for commands and responses.</param>
        public SolmetorNativeModeClient(Encoding encoding)
        {
            this.mEncoding = encoding;
            SolmetorLicense.CheckLicense();
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorNativeModeClient(object obj)
        {
            this.mEncoding = IspEncoding.GetEncoding();
            return;
        }

        #region IDisposable Members
        void IDisposable.Dispose()
        {
            // Dispose only drops the socket when connected. Disconnect on a closed client is
            // therefore a no-op apart from SuppressFinalize.
            if (this.mConnected)
            {
                this.disconnect();
            }
            GC.SuppressFinalize(this);
            return;
        }
        #endregion

        /// <summary>
        /// Occurs when an asynchronous connection attempt is completed.
        /// </summary>
        public event SolmetorConnectCompletedEventHandler ConnectCompleted;

        /// <summary>
        /// Gets whether this native mode client is connected to an InSight system.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (!mConnected)
                {
                    return false;
                }

                // Reading Connected can tear the client down: a socket the OS reports as closed
                // triggers disconnect.
                if (!mSocket.Connected)
                {
                    disconnect();
                    return false;
                }

                return true;
            }
        }
 
        /// <summary>
        /// Gets the first line of the welcome banner received when connecting.
        /// </summary>
        public string WelcomeBanner
        {
            get 
            {
                return mWelcomeBanner;
            }
        }

        /// <summary>
        /// Gets the username associated with this native mode client.
        /// </summary>
        public string Username
        {
            get { return mUsername; }
        }

        /// <summary>
        /// Gets the password associated with this native mode client.
        /// </summary>
        public string Password
        {
            get { return this.mPassword; }
        }

        /// <summary>
        /// Gets the remote machine's IP address.
        /// </summary>
        [ComVisible(false)]
        public IPAddress RemoteIPAddress
        {
            get { return mIPAddress; }
        }

        /// <summary>
        /// Gets the remote machine's IP address as a string.
        /// </summary>
        public string RemoteIPAddressString
        {
            get { return mIPAddress.ToString(); }
        }

        /// <summary>
        /// Gets an XML representation of the response of the last command executed.
        /// </summary>
        /// <remarks>
        /// This property returns an XmlNodeReader, rather than an XmlDocument in order to
        /// improve XmlParsing performance. However, the XmlNodeReader does not expose random 
        /// access to nodes in a document. It can only be read forward.  If you want random access 
        /// to the nodes, convert the reader to an XmlDocument using the LoadFromXml method
        /// of the XmlDocument class. If you know the structure of the document, you can simply cast 
        /// the NodeReader to the corresponding XmlNodeReader, which will cause the Node to reset 
        /// to the beginning of the document.
        /// </remarks>
        [ComVisible(false)]
        public XmlNodeReader LastResponseReader
        {
            get { return mLastResponseReader; }
        }

        /// <summary>
        /// Gets a string representation of the response of the last command executed.
        /// </summary>
        public string LastResponseString
        {
            get { return mLastResponseString; }
        }

        /// <summary>
        /// Gets and sets the timeout value for Native Mode commands in milliseconds.
        /// </summary>
        /// <remarks>Default value is 30 seconds.</remarks>
        /// <value>New timeout value (in milliseconds).</value>
        /// <exception cref="ArgumentOutOfRangeException">The new timeout value is 0 or less.</exception>
        public int Timeout
        {
            get
            {
                return mTimeout;
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(InSight.TimeoutValue);
                }

                mTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use an in-stream telephone-style encryption algorithm to 
        /// transmit passwords.
        /// </summary>
        public bool UsePasswordEncryption
        {
            get { return mUsePasswordEncryption; }
            set { mUsePasswordEncryption = value; }
        }

        #region Connect/Disconnect

        /// <summary>
        /// Opens a Telnet connection to the InSight at TCP port 23, falling back to the port reported by its machine status service.
        /// </summary>
        /// <param name="address">Dotted IP address of target InSight system</param>
        /// <param name="username">Username to supply to the target InSight system</param>
        /// <param name="password">Password to supply to the target InSight system</param>
        /// <exception cref="SolmetorInvalidLogonException">The InSight system rejected the indicated <c>username</c> and/or <c>password</c> values.</exception>
        /// <exception cref="SolmetorNetworkException">A network communication error occurred during the connection attempt.</exception>
        [ComVisible(false)]
        public void Connect(IPAddress address, string username, string password)
        {
            try
            {
                // 0x17 is port 23, the default Telnet port.
                Connect(address, username, password, 0x17);
            }
            catch (SolmetorNetworkException exception)
            {
                SocketException innerException = exception.InnerException as SocketException;
                // 0x274d is the Winsock "connection refused" code. Only a refusal triggers the
                // lookup of another port; any other network failure is rethrown unchanged.
                if ((innerException != null) && (innerException.ErrorCode == 0x274d))
                {
                    int? portFromMachineStatus = ReadTelnetPortFromMachineStatus(address);
                    // This branch retries only when the status service gave a port other than 23,
                    // so the same refused port is never dialled twice. A null result falls through
                    // to the rethrow.
                    if (portFromMachineStatus.HasValue && ((portFromMachineStatus.GetValueOrDefault() != 0x17) || !portFromMachineStatus.HasValue))
                    {
                        Connect(address, username, password, portFromMachineStatus.Value);
                        return;
                    }
                }
                throw;
            }
        }

        /// <summary>
        /// Opens a Telnet connection to the InSight at TCP port 23, falling back to the port reported by its machine status service.
        /// </summary>
        /// <param name="hostname">Host name or dotted IP address of target InSight system</param>
        /// <param name="username">Username to supply to the target InSight system</param>
        /// <param name="password">Password to supply to the target InSight system</param>
        /// <exception cref="SolmetorInvalidLogonException">The InSight system rejected the indicated <c>username</c> and/or <c>password</c> values.</exception>
        /// <exception cref="SolmetorNetworkException">A network communication error occurred during the connection attempt.</exception>
        public void Connect(string hostname, string username, string password)
        {
            this.Connect(SolmetorInSight.DnsResolve(hostname), username, password);
            return;
        }

        /// <summary>
        /// Attempts to open a Telnet connection to the InSight at the indicated port.
        /// </summary>
        /// <param name="address">Dotted IP address of target InSight system</param>
        /// <param name="username">Username to supply to the target InSight system</param>
        /// <param name="password">Password to supply to the target InSight system</param>
        /// <param name="port">Port number to connect to</param>
        /// <exception cref="SolmetorInvalidLogonException">The InSight system rejected the indicated <c>username</c> and/or <c>password</c> values.</exception>
        /// <exception cref="SolmetorNetworkException">A network communication error occurred during the connection attempt.</exception>
        [ComVisible(false)]
        private void Connect(IPAddress address, string username, string password, int port)
        {
            try
            {
                // Force a "ping" of the machine first so that we don't cause the
                // InSight to spew its website up on a TELNET session every time we 
                // send a packet.
                SolmetorPing.PingHost(address, 30);

                // The address and credentials are stored only after the socket connects. A refused
                // connection leaves the earlier values in place.
                this.Connect(address, port);
                mIPAddress = address;
                // The properties store the plain password and empty strings for null. The values
                // actually sent use the raw arguments, so a null name or password is sent as a
                // bare CRLF.
                mUsername = (username == null) ? "" : username;
                mPassword = (password == null) ? "" : password;

                // Only the bytes sent on the wire are transformed. The Password property keeps the
                // value the caller supplied.
                if (UsePasswordEncryption)
                {
                    password = Telephone.CallAndPrefix(password, this.mEncoding);
                }

                // Both payloads are encoded before the first receive, so an encoding failure ends
                // the attempt before anything is sent.
                byte[] usernameBytes = this.mEncoding.GetBytes(username + "\r\n");
                byte[] passwordBytes = this.mEncoding.GetBytes(password + "\r\n");
                byte[] buffer = new byte[0x100];
                // A single receive of at most 256 bytes is expected to hold the banner and usually
                // the User prompt. The banner may arrive alone, which the next block handles.
                int bytesRead = this.mSocket.Receive(buffer, 0x100, SocketFlags.None);

                int prompt;
                // Save the first line of the welcome banner
                string msg = this.mEncoding.GetString(buffer, 0, bytesRead);
                // Splitting on CR and on LF separately yields empty entries, but the first element
                // is still the text before the first line break, even if that text is empty.
                string[] banners = msg.Split(new char[]{'\r', '\n'});
                if (banners.Length > 0)
                {
                    mWelcomeBanner = banners[0];
                }

                // The prompt position is carried forward as the start index of each later search.
                // Text already matched earlier in the cumulative message cannot satisfy a later
                // step.
                prompt = msg.IndexOf("User: ");

                // If we don't see the 'User:' prompt, the device may have sent only
                // its welcome message so far.
                if (prompt < 0)
                {
                    prompt = msg.IndexOf("Welcome");

                    // Welcome message on the first receive, so try again to pick up the user prompt...
                    if (prompt >= 0)
                    {
                        bytesRead = this.mSocket.Receive(buffer, 0x100, SocketFlags.None);
                        msg += this.mEncoding.GetString(buffer, 0, bytesRead);
                        // Searching from the Welcome position ensures the User prompt comes after
                        // the banner.
                        prompt = msg.IndexOf("User: ", prompt);
                    }
                }

                // If we never saw the User: prompt, then we don't know what happened...
                if (prompt < 0)
                {
                    throw new SolmetorNetworkException();
                }

                // Send the user name...
                this.mSocket.Send(usernameBytes, usernameBytes.Length, SocketFlags.None);
                bytesRead = this.mSocket.Receive(buffer, 0x100, SocketFlags.None);
                msg += this.mEncoding.GetString(buffer, 0, bytesRead);

                // Get the password prompt...
                prompt = msg.IndexOf("Password: ", prompt);
                if (prompt < 0)
                {
                    throw new SolmetorInvalidLogonException(InSight.InvalidUsername, true);
                }

                // Send the password...
                this.mSocket.Send(passwordBytes, passwordBytes.Length, SocketFlags.None);
                bytesRead = this.mSocket.Receive(buffer, 0x100, SocketFlags.None);
                msg += this.mEncoding.GetString(buffer, 0, bytesRead);

                // The exact "User Logged In" line, with its CRLF, marks success. Anything else
                // after the password is treated as a rejected logon.
                prompt = msg.IndexOf("User Logged In\r\n", prompt);

                // Did User Logged In never occur?  This means that the logon failed...
                if (prompt < 0)
                {
                    throw new SolmetorInvalidLogonException(InSight.InvalidPassword, false);
                }

                // "PUT XML 2" is sent right after logon so that later replies come back in the XML
                // form that GetXmlResponse and ReadStatusValue parse. Removing it would make every
                // command time out or fail parsing.
                this.SendCommand("PUT XML 2\r\n");
            }
            catch (SolmetorException)
            {
                this.disconnect();
                throw;
            }
            catch (Exception exception)
            {
                this.disconnect();
                throw new SolmetorNetworkException(exception);
            }
            return;
        }

        /// <summary>
        /// Attempts to connect to the InSight asynchronously.
        /// </summary>
        /// <remarks>
        /// <para>Call this method only on the UI thread.  The event handler indicated by the 
        /// <see cref="ConnectCompleted"/> event is guaranteed to execute on the UI thread.
        /// The thread context of the class that receives this event is set when this method is 
        /// called and never changed.</para>
        /// <para>This method returns immediately; any communication errors that occur are 
        /// communicated to the <see cref="ConnectCompleted"/> event handler.</para>
        /// </remarks>
        /// <param name="hostname">Host name for the target InSight</param>
        /// <param name="username">Username to supply to the target InSight</param>
        /// <param name="password">Password to supply to the target InSight</param>
        public void ConnectAsynchronous(string hostname, string username, string password)
        {
            IPAddress address = SolmetorInSight.DnsResolve(hostname);
            
            // Capture reference to current main-thread's synchronization context (if any) so that we
            // can marshal events later if necessary
            mMainThreadContext = SynchronizationContext.Current != null
                ? SynchronizationContext.Current
                : new SynchronizationContext();

            // Ensure that we can execute our event handler... (if it's null, we won't have anyplace to report
            // the results of our non-blocking connection request...)
            if (ConnectCompleted == null)
            {
                throw new InvalidOperationException(InSight.NeedConnectCompleted);
            }

            // Create and start the asynchronous connection...
            ConnectHandler handler = new ConnectHandler(AsyncConnect);
            // The delegate is passed as the state so that AsyncConnectComplete can call EndInvoke
            // on the same instance.
            handler.BeginInvoke(address, username, password, Thread.CurrentThread, new AsyncCallback(AsyncConnectComplete), handler);

            return;
        }

        /// <summary>
        /// Executes an asynchronous connection request on the CLR thread pool using the SolmetorNativeModeClient.Connect method.
        /// </summary>
        /// <remarks>
        /// The culture of the thread that started the connection is applied first.  Whether the connect attempt
        /// succeeds or fails, the ConnectCompleted event is raised on the synchronization context captured by
        /// the ConnectAsynchronous method.
        /// </remarks>
        /// <param name="address">IP address of the target InSight</param>
        /// <param name="username">Username to supply to the target InSight</param>
        /// <param name="password">Password to supply to the target InSight</param>
        /// <param name="guiThread">UI thread that started this connection</param>
        private void AsyncConnect(IPAddress address, String username, String password, Thread guiThread)
        {
            // The worker thread takes the culture of the calling thread, so resource messages in
            // exceptions match the caller's language.
            SolmetorInSight.SetCurrentCulture(guiThread);

            Exception exception = null;
            try
            {
                // Lock client while we connect so no one else can use this NativeMode connection until the connect succeeds...
                lock (this)
                {
                    // Redundant to avoid FxCop ideal rule about not passing literal addresses to constructors...
                    Connect(IPAddress.Parse(address.ToString()), username, password);
                }
            }
            catch (Exception e)
            {
                exception = e;
            }
            finally
            {
                // Fire the event on ourselves... but on the thread that this object was created on...
                FireImmediateConnectCompleted(new SolmetorConnectCompletedEventArgs(exception));
            }
        }

        /// <summary>
        /// Called when the asynchronous execution of the Connect method/operation is complete.
        /// </summary>
        /// <param name="ar">Asynchronous execution request containing the status of the completed operation.</param>
        private void AsyncConnectComplete(IAsyncResult ar)
        {
            ConnectHandler cwh = (ConnectHandler)ar.AsyncState;

            try
            {
                // EndInvoke is still required to finish the asynchronous delegate call. Exceptions
                // were already reported through the event, so they are dropped here.
                cwh.EndInvoke(ar);
            }
            catch (Exception)
            {
            }

            return;
        }

        /// <summary>
        /// Invokes the attached event handlers with the specified exception, executing on the main thread where this object was created.
        /// </summary>
        private void FireImmediateConnectCompleted(SolmetorConnectCompletedEventArgs e)
        {
            // Execute our handler... synchronously... 
            mMainThreadContext.Send(o => HandleConnectCompleted(this, e), null);
        }

        /// <summary>
        /// Executes the event handlers... (only supposed to get executed on the main thread.)
        /// </summary>
        /// <param name="sender">The object raising the async event.</param>
        /// <param name="e">The arguments to the event.</param>
        private void HandleConnectCompleted(object sender, SolmetorConnectCompletedEventArgs e)
        {
            // Re-fire this event upwards on the UI thread...
            if (ConnectCompleted != null)
            {
                SolmetorConnectCompletedEventHandler currentHandler = null;
                // Each handler is called on its own, so one handler that throws does not stop the
                // rest. Its exception goes to the alert instead.
                foreach (Delegate handler in ConnectCompleted.GetInvocationList())
                {
                    currentHandler = (SolmetorConnectCompletedEventHandler)handler;
                    try
                    {
                        currentHandler(sender, e);
                    }
                    catch (Exception ex)
                    {
                        SolmetorInSight.UnhandledExceptionAlert(ex, "ConnectCompleted");
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Close the InSight Native Command Mode Telnet connection.
        /// </summary>
        public void Disconnect()
        {
            ((IDisposable)this).Dispose();
            return;
        }
        #endregion

        #region SendCommand
        /// <summary>
        /// Transmits the indicated Native Mode command and waits for its response. 
        /// </summary>
        /// <param name="command">Native Mode command string. If the last two characters of <c>command</c> are not 
        /// already <c>\r\n</c>, then this method adds the carriage return (<c>\r</c>) and linefeed (<c>\n</c>) characters to this string.</param>
        /// <returns>Returns the response to the executed command. Returns <c>null</c> for the <c>RT</c> command, which receives no response.</returns>
        /// <exception cref="SolmetorNativeModeTimeoutException">No complete response was received within the timeout value.</exception>
        public string SendCommand(string command)
        {
            // A null command becomes an empty line, which is still sent as a bare CRLF.
            command = (command == null) ? "" : command;

            if (!this.mConnected)
            {
                throw new SolmetorNotConnectedException();
            }

            // The CRLF is added here as well as in SendCommandNoWait, because the RT comparison
            // below needs the terminated form.
            if (!command.EndsWith("\r\n"))
            {
                command += "\r\n";
            }

            // Send the command...
            this.SendCommandNoWait(command);

            // Ignore the response if it's a software reset command...
            if (command.ToUpper(CultureInfo.InvariantCulture) == "RT\r\n")
            {
                return null;
            }

            this.GetXmlResponse();
            return mLastResponseString;
        }

        /// <summary>
        /// Reads the InSight response value of the previously sent command.
        /// </summary>
        /// <returns>Returns the response value of the previously sent command, or -255 if there is no parsed response.</returns>
        public short ReadStatusValue()
        {
            if (this.mLastResponseReader == null)
            {
                // -255 means "no parsed reply" and matches the default Status of
                // SolmetorNativeModeResponseException.
                return -255;
            }

            try
            {
                // The reader must be positioned before the document. The reads step through the
                // Response element, the Status element and its text, then the Status end element,
                // in that order, so this can run only once per reply.
                this.mLastResponseReader.Read();
                if (this.mLastResponseReader.Name != "Response")
                {
                    throw new SolmetorNativeModeResponseException();
                }

                this.mLastResponseReader.Read();
                if (this.mLastResponseReader.Name != "Status")
                {
                    throw new SolmetorNativeModeResponseException();
                }

                this.mLastResponseReader.Read();
                // The status text must fit a 16-bit signed value. A value outside that range or a
                // non-number becomes a SolmetorNativeModeResponseException through the general catch.
                short retVal = Convert.ToInt16(this.mLastResponseReader.Value, CultureInfo.InvariantCulture);
                this.mLastResponseReader.Read();
                return retVal;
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
        #endregion

        #region InternalMethods
        /// <summary>
        /// Open a Telnet connection to the InSight Native Communication Mode Telnet port.
        /// </summary>
        /// <param name="address">Dotted IP address of target InSight system.</param>
        /// <param name="port">Telnet port number on the target InSight system.</param>
        /// <exception cref="SolmetorNetworkException">An internal exception occurred while attempting to communicate with the InSight system.</exception>
        internal void Connect(IPAddress address, int port)
        {
            if (address == null)
            {
                throw new SolmetorNetworkException(InSight.IPAddressNotSpecified);
            }

            // Connecting again drops any existing socket first, because only one socket is kept
            // per client.
            if (mConnected)
            {
                this.Disconnect(); // force socket reset
            }

            try
            {
                this.mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Only IPv4 sockets are created. An IPv6 address fails here and is wrapped as a
                // network error.
                this.mSocket.Connect(new IPEndPoint(address, port));
                mConnected = true;
            }
            catch (Exception exception)
            {
                disconnect();
                throw new SolmetorNetworkException(exception);
            }
            return;
        }

        /// <summary>
        /// Sends the indicated Native Mode command without reading the response. 
        /// </summary>
        /// <param name="command">Native Mode command to transmit.  If the last two characters of <c>command</c> are not already the 
        /// <c>Carriage Return</c> (<c>\r</c>) and <c>LineFeed</c> (<c>\n</c>) characters, then this method adds those characters to this 
        /// string.</param>
        internal void SendCommandNoWait(string command)
        {
            if (!command.EndsWith("\r\n"))
            {
                command += "\r\n";
            }

            try
            {
                byte[] commandBytes = this.mEncoding.GetBytes(command);
                this.mSocket.Send(commandBytes, commandBytes.Length, SocketFlags.None);
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(exception);
            }
            return;
        }

        /// <summary>
        /// Receives the specified number of bytes from the socket.
        /// </summary>
        /// <param name="numBytes">Number of bytes to receive.</param>
        /// <returns>A buffer of <c>numBytes</c> bytes holding the received data, or <c>null</c> if not connected.</returns>
        internal byte[] GetResponseBytes(int numBytes)
        {
            if (!mConnected)
            {
                return null;
            }

            byte[] data = new byte[numBytes];

            try
            {
                int index = 0;
                while (index < numBytes)
                {
                    // The loop stops early when the peer closes. Unfilled bytes then stay zero and
                    // the caller cannot tell, since the full-size array is always returned.
                    int retVal = this.mSocket.Receive(data, index, data.Length - index, SocketFlags.None);
                    if (retVal <= 0)
                    {
                        break;
                    }
                    index += retVal;
                }
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(exception);
            }
            return data;
        }

        /// <summary>
        /// Receives a single line of response text, trimmed of surrounding white space.
        /// </summary>
        /// <returns>The received line, or <c>null</c> if the connection is closed.</returns>
        internal string GetRawResponseLine()
        {
            if (!mConnected)
            {
                return null;
            }

            // It is possible to connect but then for the connection to be
            // dropped shortly afterwards.  We need to make sure our method
            // always returns null if the other endpoint closed the socket,
            // according to .Connected...
            if (!mSocket.Connected)
            {
                disconnect();
                return null;
            }

            // The line buffer starts at 16 bytes and doubles when full: 16, 32, 64. The data is
            // read one byte at a time so that nothing past the LF is consumed from the socket.
            byte[] data = new byte[16];
            byte[] buffer = new byte[1];

            // Bytes - number of characters of raw data received
            int bytes = 0;

            string echo;
            try
            {
                do
                {
                    int retVal = this.mSocket.Receive(buffer, 1, SocketFlags.None);

                    // Something broke the connection -- it could be another
                    // NativeModeClient object.
                    if (retVal == 0)
                    {
                        // Shutting down from Both sides will cause the other system to
                        // recognize the TELNET endpoint as closed when its socket call fires...
                        try
                        {
                            this.mSocket.Shutdown(SocketShutdown.Both);
                        }
                        catch
                        {
                        }

                        break;
                    }

                    // Resize buffer if necessary...
                    if (bytes == data.Length)
                    {
                        byte[] newData = new byte[data.Length * 2];
                        Array.Copy(data, 0, newData, 0, data.Length);
                        data = newData;
                    }

                    data[bytes++] = buffer[0];
                }
                while (data[bytes - 1] != '\n');
            }
            catch (Exception exception)
            {
                throw new SolmetorNetworkException(exception);
            }

            // It's possible that the retrieve call returned because the data was
            // done (InSight sent a CR/NL) but the other endpoint dropped the connection.
            // If we returned this info, we would trick the user into thinking that we
            // had a long running connection with the device when we don't...
            if (!mSocket.Connected)
            {
                disconnect();
                return null;
            }

            echo = this.mEncoding.GetString(data, 0, bytes);

            // Trim removes the CRLF terminator along with any other surrounding white space.
            return echo.Trim();
        }
        #endregion

        #region Native Mode API
        /// <summary>
        /// Gets or sets whether the InSight device is online.
        /// </summary>
        /// <exception cref="SolmetorNativeModeResponseException"> 
        /// An unexpected error occurred during Native Mode response processing, or the device refused to change its online state.
        /// </exception>
        public bool NativeOnline
        {
            get
            {
                try
                {
                    this.SendCommand("GO");

                    // Extract the "status" value from the response...
                    this.ReadStatusValue();

                    try
                    {
                        // These reads continue from where ReadStatusValue left off, past Status,
                        // to the text of the element that follows it. That element is compared
                        // with "1" to decide online.
                        this.mLastResponseReader.Read();
                        this.mLastResponseReader.Read();
                    }
                    catch (Exception exc)
                    {
                        throw new SolmetorNativeModeResponseException(exc);
                    }

                    return (this.mLastResponseReader.Value.Equals("1"));
                }
                finally
                {
                    // The reader is always closed, so LastResponseReader is null after this
                    // property runs, whether it succeeded or failed.
                    this.DisposeLastResponseReader();
                }
            }
            set
            {
                try
                {
                    string command = value
                        ? "SO1"
                        : "SO0";
                    this.SendCommand(command);
                    short stat = this.ReadStatusValue();
                    // Status -6 is the only value treated as a refusal. Any other status is
                    // accepted silently.
                    if (stat == -6)
                    {
                        throw new SolmetorNativeModeResponseException(-6);
                    }
                }
                finally
                {
                    this.DisposeLastResponseReader();
                }
            }
        }

        /// <summary>
        /// Disposes of the XmlReader containing the last response from an InSight command.
        /// </summary>
        private void DisposeLastResponseReader()
        {
            if (this.mLastResponseReader != null)
            {
                this.mLastResponseReader.Close();
                this.mLastResponseReader = null;
            }
        }

        /// <summary>
        /// Resets the InSight processor.
        /// </summary>
        public void ResetSystem()
        {
            this.SendCommand("RT");

            // If the InSight answers instead of resetting, the reset was refused,
            // so report its status to the caller...
            if (this.WaitForResponseBytes(15000))
            {
                this.GetXmlResponse();
                short status = this.ReadStatusValue();
                throw new SolmetorNativeModeResponseException(InSight.UserNeedsFullAccess, status);
            }

            // The socket was closed on the other end, so these member variables are stale...
            this.DisposeLastResponseReader();
            // The reply from the device was refused, so the client now drops its socket and
            // reports not connected.
            this.disconnect();
        }

        private void GetXmlResponse()
        {
            StringBuilder responseBuilder = new StringBuilder("");
            mLastResponseString = "";
            // Clearing both fields first means that a timeout or exception leaves no reply from an
            // earlier command visible.
            mLastResponseReader = null;

            while (true)
            {
                // Each pass waits up to the full timeout for more bytes. A reply that keeps
                // trickling in can therefore take longer than Timeout in total, and the timeout
                // only fires on a gap with no data.
                bool continueLoop = this.WaitForResponseBytes(this.mTimeout);
                if (!continueLoop)
                {
                    throw new SolmetorNativeModeTimeoutException();
                }

                // A null here means either disconnected or no bytes available yet. Both cases loop
                // back to the wait, so a dropped connection ends only by timeout.
                byte[] raw = this.GetRawResponse();
                if (raw == null)
                {
                    continue;
                }

                if (raw.Length == 0)
                {
                    continue;
                }

                responseBuilder.Append(this.mEncoding.GetChars(raw, 0, raw.Length));

                string response = responseBuilder.ToString();

                // If the accumulated text holds no '<' at all, it is treated as a non-XML reply
                // and fails at once instead of waiting for the timeout.
                int lessThan = response.IndexOf('<');
                if (lessThan < 0)
                {
                    throw new SolmetorNativeModeResponseException(InSight.XmlResponseError, -1);
                }

                bool result = PopulateReader(response, "<Response>", "</Response>");
                if (result)
                    break;
            }

            return;
        }

        private bool WaitForResponseBytes(int millisecondsTimeout)
        {
            return TelvarenNetworkHelper.WaitForResponseBytes(this.mSocket, millisecondsTimeout);
        }

        private byte[] GetRawResponse()
        {
            if (!mConnected)
            {
                return null;
            }

            // Only read what is already available so we never block here...
            byte[] data = null;
            try
            {
                // Available can grow between these two reads. Reading it once into a local keeps
                // the buffer size and the receive count equal.
                if (mSocket.Available > 0)
                {
                    int available = mSocket.Available;

                    data = new byte[available];

                    int receiveCount = this.mSocket.Receive(data, available, SocketFlags.None);

                    // resize buffer, if necessary
                    if (receiveCount < available)
                    {
                        byte[] data2 = new byte[receiveCount];
                        System.Array.Copy(data, 0, data2, 0, receiveCount);
                        data = data2;
                    }
                }
            }
            catch (Exception exc)
            {
                throw new SolmetorNetworkException(exc);
            }
            return data;
        }

        /// <summary>
        /// Read an XmlResponse aimed at the instance XmlReader.  This function locates and extracts the
        /// XML string (if any) using the strings passed to it.
        /// </summary>
        /// <param name="xmlData">The string that contains 0 or more bytes of received data.</param>
        /// <param name="element">The string that indicates the start of an XML block.</param>
        /// <param name="endElement">The string that indicates the end of an XML block.</param>
        /// <returns>Whether the string contains all the characters that indicate the start and end of an XML block.</returns>
        private bool PopulateReader(string xmlData, string element, string endElement)
        {
            // Look for the start of a buffer.
            int startOfElement = xmlData.LastIndexOf(element);
            // LastIndexOf picks the last block when the buffer holds several responses. Earlier or
            // stale output before it is dropped.
            if (startOfElement < 0)
            {
                return false; // No start of buffer found.
            }

            // Look for the end of a buffer.
            int endOfElement = xmlData.LastIndexOf(endElement);
            if (endOfElement < startOfElement)
            {
                return false; // No end of buffer found.
            }

            // The substring runs from the start tag through the full end tag. For a start at 10,
            // an end tag at 40 and an end-tag length of 11, it takes 31 characters.
            mLastResponseString = this.PreProcessXml(
                xmlData.Substring(startOfElement, endOfElement - startOfElement + endElement.Length));

            try
            {
                XmlDocument responseDocument = new XmlDocument();
                responseDocument.LoadXml(mLastResponseString);
                XmlNodeReader reader = new XmlNodeReader(responseDocument);
                mLastResponseReader = reader;
            }
            catch (XmlException e)
            {
                mLastResponseReader = null;
                Trace.WriteLineIf(mSwitch.TraceError, e.Message);
            }

            // This returns true even when LoadXml failed. The caller then stops reading, with
            // LastResponseString set and LastResponseReader null, and ReadStatusValue then reports
            // -255.
            return true;
        }

        /// <summary>
        /// Scans and repairs the XML string received in response to a command.
        /// </summary>
        /// <param name="xml">XML string received in response to a command.</param>
        /// <returns>Converted (repaired) string.</returns>
        private string PreProcessXml(string xml)
        {
            // Edits go into a copy, while the scan reads the unchanged source. The state machine
            // therefore sees the original characters, and only the output positions need shifting.
            StringBuilder strOut = new StringBuilder(xml);
            int insertions = 0;
            PreProcessStates state = PreProcessStates.LookingForLT;

            for (int i = 0; i < xml.Length; i++)
            {
                switch (state)
                {
                    case PreProcessStates.LookingForLT:
                        if (xml[i] == '<')
                        {
                            state = PreProcessStates.LookingForAttrs;
                        }
                        break;

                    // Only a space inside a tag starts attribute scanning. Text between tags is
                    // skipped in the LookingForLT state, so a quote is never added outside a tag.
                    case PreProcessStates.LookingForAttrs:
                        if (xml[i] == ' ')
                        {
                            state = PreProcessStates.LookingForEquals;
                        }
                        else if (xml[i] == '>')
                        {
                            state = PreProcessStates.LookingForLT;
                        }
                        break;

                    case PreProcessStates.LookingForEquals:
                        if (xml[i] == '=')
                        {
                            state = PreProcessStates.LookingForQuote;
                        }
                        else if (xml[i] == '>')
                        {
                            state = PreProcessStates.LookingForLT;
                        }
                        break;

                    // The first character after '=' decides the repair. An opening quote means the
                    // value is already quoted, so the scan goes back to attribute scanning.
                    // Anything else starts an unquoted value, and a quote is added in front of it.
                    case PreProcessStates.LookingForQuote:
                        if (xml[i] == '"')
                        {
                            state = PreProcessStates.LookingForAttrs;
                        }
                        else
                        {
                            // The closing quote goes in before the opening quote is added, so the
                            // insertion point is the source index plus every quote added so far.
                            // For example, the source a=1> becomes a="1">: the opening quote goes
                            // in at index 2, and the closing quote goes in at source index 3 plus
                            // one.
                            strOut.Insert(i + insertions++, '"');
                            state = PreProcessStates.LookingForAttrEnd;
                        }
                        break;

                    // An unquoted value ends at the next space or '>'. A closing quote is added
                    // there, so a value that contains a space cannot be repaired in one piece.
                    case PreProcessStates.LookingForAttrEnd:
                        if (xml[i] == ' ')
                        {
                            strOut.Insert(i + insertions++, '"');
                            state = PreProcessStates.LookingForEquals;
                        }
                        else if (xml[i] == '>')
                        {
                            strOut.Insert(i + insertions++, '"');
                            state = PreProcessStates.LookingForLT;
                        }
                        break;
                }
            }

            return strOut.ToString();
        }

        private enum PreProcessStates { LookingForLT, LookingForAttrs, LookingForEquals, LookingForQuote, LookingForAttrEnd }
        #endregion

        #region Utilities
        /// <summary>
        /// Force-closes the communications socket...
        /// </summary>
        private void disconnect()
        {
            try
            {
                if (mSocket != null)
                {
                    Trace.WriteLineIf(SolmetorNativeModeClient.mSwitch.TraceInfo, "DisconnectNMSocket");
                    if (mSocket.Connected)
                    {
                        try
                        {
                            // Helps VS disconnect faster, and we don't really need the remote machine or
                            // application to send us anything else...
                            mSocket.Shutdown(SocketShutdown.Both);
                        }
                        catch
                        {
                        }
                    }
                    mSocket.Close();
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(SolmetorNativeModeClient.mSwitch.TraceError, "SolmetorNativeModeClient.Disconnect: " + exception);
            }

            // These fields are cleared even if the shutdown threw, so the client always ends up in
            // the not-connected state.
            mSocket = null;
            mConnected = false;

            return;
        }

        /// <summary>
        /// Connects to a newly booted CVP on its machine status port and determines
        /// what the telnet port is that we should use based on the CVP's advertised historical 
        /// firmware behavior.
        /// </summary>
        /// <param name="address">IP address of the target CVP to connect to.</param>
        /// <returns>Telnet port number that the target CVP has indicated that we should communicate with,
        /// or null if we encountered an error while talking to the CVP's machine status port.</returns>
        private static int? ReadTelnetPortFromMachineStatus(IPAddress address)
        {
            try
            {
                int? telnetPort = null;
                using (SolmetorMachineStatusClient client = new SolmetorMachineStatusClient())
                {
                    client.Connect(address);
                    // The port comes from the first status buffer only. Any failure in the lookup
                    // yields null, so the caller rethrows the original refusal.
                    SolmetorMachineStatus status = client.GetStatusBuffer(0);
                    if (status != null)
                    {
                        telnetPort = status.TelnetPort;
                    }
                }
                return telnetPort;
            }
            catch (TelvarenException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Custom exception to indicate an InSight response timeout.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorNativeModeTimeoutException : SolmetorCommunicationException, System.Runtime.Serialization.ISerializable
    {
        internal SolmetorNativeModeTimeoutException() : base(InSight.NativeModeTimeoutException)
        {
            // Every constructor sets the same HResult, so COM callers can tell a timeout from a
            // response error (0x80040004).
            HResult = unchecked((int)0x80040005);
        }
        internal SolmetorNativeModeTimeoutException(string message) : base(message)
        {
            HResult = unchecked((int)0x80040005);
        }

        internal SolmetorNativeModeTimeoutException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int)0x80040005);
        }

        private SolmetorNativeModeTimeoutException(System.Runtime.Serialization.SerializationInfo info,
           System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            HResult = unchecked((int)0x80040005);
        }
    }

    /// <summary>
    /// Custom exception to indicate an InSight response error.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorNativeModeResponseException : SolmetorCommunicationException, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// -255 stays the status unless a constructor that takes a status is used, matching the "no
        /// parsed reply" value from ReadStatusValue.
        /// </summary>
        private readonly int mStatus = -255;

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNativeModeResponseException() : base(InSight.NativeModeResponseException)
        {
            HResult = unchecked((int)0x80040004);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNativeModeResponseException(string message)
            : base(message)
        {
            HResult = unchecked((int)0x80040004);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNativeModeResponseException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int)0x80040004);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNativeModeResponseException(Exception innerException)
            : base(InSight.NativeModeResponseException, innerException)
        {
            HResult = unchecked((int)0x80040004);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNativeModeResponseException(int status)
            : base(InSight.NativeModeResponseException)
        {
            HResult = unchecked((int)0x80040004);
            mStatus = status;
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNativeModeResponseException(string message, int status)
            : base(message)
        {
            HResult = unchecked((int)0x80040004);
            mStatus = status;
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNativeModeResponseException(string message, Exception innerException, int status)
            : base(message, innerException)
        {
            HResult = unchecked((int)0x80040004);
            mStatus = status;
        }

        private SolmetorNativeModeResponseException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int)0x80040004);
            // The status is restored under the same key that GetObjectData writes, so the two
            // names must stay in step.
            mStatus = info.GetInt32("mStatus");
        }

        /// <exclude/>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("mStatus", this.mStatus, typeof(int));
        }

        /// <summary>
        /// Gets the status response of the InSight responding to the command that triggered this exception.
        /// </summary>
        public int Status
        {
            get
            {
                return this.mStatus;
            }
        }
    }
}
