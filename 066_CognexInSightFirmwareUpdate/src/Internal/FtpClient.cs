/*
 * Implements an active-mode FTP client over a raw TCP control socket, logging in with USER and
 * PASS and then writing each command as one line and reading replies one line at a time, judging
 * success by the three-digit code. For transfers the client opens a local listener, announces it
 * with PORT, issues RETR, STOR, APPE or LIST, and accepts the server's data connection, which
 * carries bytes until one side closes it. Begin* methods leave that data stream and listener open
 * in fields and must be paired with the matching End* method, which closes the stream, reads or
 * reuses the final reply and stops the listener. _lastResponse is shared by every method; during a
 * transfer, null means the final reply has not been read yet. With auto-reconnect on, operations
 * first probe the link with NOOP and log in again if it dropped. Most failures surface as
 * FirmwareUpdateException, with other exceptions wrapped as Communications errors.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using Cognex.InSight.FirmwareUpdate.Properties;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Encapsulates and TCP-based FTP connection that provides file transfer capabilities.
    /// </summary>
    public class FtpClient : IDisposable
    {
        /// <summary>
        /// Chooses the representation type SetMode requests before each transfer: Ascii sends TYPE
        /// A and Binary sends TYPE I. _mode starts as Binary and nothing in this class assigns it
        /// again.
        /// </summary>
        private enum TransferMode
        {
            Ascii = 0,
            Binary = 1
        } ;

        /// <summary>
        /// Set true only at the end of a successful login in InternalConnect and cleared by
        /// Dispose; public operations check it first and throw a Communications error when it is
        /// false.
        /// </summary>
        private bool _connectionOpen;
        /// <summary>
        /// Overwritten by every connect; 21 is only the value before the first connection.
        /// </summary>
        private int _port = 21;
        private IPAddress _ipAddress;
        private TransferMode _mode = TransferMode.Binary;
        /// <summary>
        /// Control-connection socket. MakeListener also reads its local endpoint to decide which
        /// local address the data listener binds to.
        /// </summary>
        private Socket _tcpClient;
        private NetworkStream _networkStream;
        /// <summary>
        /// Every reply is read with ReadLine, so each read consumes exactly one line of the
        /// server's reply.
        /// </summary>
        private StreamReader _streamReader;
        private readonly Encoding _encoding;
        /// <summary>
        /// During transfers null means the final completion reply is still unread; AcceptConnection
        /// may fill it early, and the End* methods read a line only when it is still null.
        /// </summary>
        private string _lastResponse;
        private string _username = "";
        private string _password = "";
        private string _welcomeBanner = string.Empty;
        /// <summary>
        /// Active-mode data listener kept open between a Begin* call and its End* call, so the
        /// announced port stays available while the caller streams data.
        /// </summary>
        private TcpListener _tcpListener;
        /// <summary>
        /// Data connection handed to the caller by Begin*; being non-null is what
        /// TransferInProgress reports.
        /// </summary>
        private NetworkStream _dataStream;
        private bool _autoReconnect;
        /// <summary>
        /// Milliseconds; used for the control socket's ReceiveTimeout at connect time and for the
        /// upload data socket's SendTimeout.
        /// </summary>
        private int _timeout = 10000;
        private bool mUsePasswordEncryption;
        /// <summary>
        /// Password exactly as the caller gave it, before any transformation, so EnsureConnected
        /// can log in again through InternalConnect, which applies the transformation itself;
        /// reusing _password there would apply it a second time.
        /// </summary>
        private string _plainPassword = "";

        /// <summary>
        /// Initializes a new instance of the FtpClient class.
        /// </summary>
        public FtpClient()
            : this(Encoding.Default)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FtpClient class with the specified
        /// file name encoding setting.
        /// </summary>
        /// <param name="encoding">Specifies the encoding type to use for file names.</param>
        public FtpClient(Encoding encoding)
        {
            // The same encoding turns command text into bytes, decodes replies through the
            // StreamReader and decodes LIST output, so file names travel in it both ways.
            _encoding = encoding;
        }

        /// <summary>
        /// Disconnects any open connections, frees all resources.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Closes the reader, control stream, control socket, listener and data stream in that
            // order; any exception is swallowed so the field resets below always run. No QUIT is
            // sent, the sockets are simply closed.
            try
            {
                if (_streamReader != null)
                    _streamReader.Close();
                if (_networkStream != null)
                    _networkStream.Close();
                if (_tcpClient != null)
                    _tcpClient.Close();
                if (_tcpListener != null)
                    _tcpListener.Stop();

                if (_dataStream != null)
                    _dataStream.Close();
            }
            catch(Exception)
            {
                // Do not do anything.  Just making sure everything goes away nicely.
            }

            // Clearing these makes TransferInProgress false and lets a later Connect start fresh;
            // Disconnect and every failed connect attempt go through this path.
            _streamReader = null;
            _networkStream = null;
            _tcpClient = null;
            _tcpListener = null;
            _dataStream = null;
            _connectionOpen = false;

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the connection state of the FTP client.
        /// </summary>
        public bool Connected
        {
            get { return _connectionOpen; }
        }

        /// <summary>
        /// Gets the Username used to connect to the FTP server.
        /// </summary>
        public string Username
        {
            get { return _username; }
        }

        /// <summary>
        /// Gets the Password used to connect to the FTP server.
        /// </summary>
        public string Password
        {
            // Returns the password as it is sent with PASS, which is the output of
            // Telephone.CallAndPrefix when UsePasswordEncryption was set at connect time.
            get { return _password; }
        }

        /// <summary>
        /// Gets the IP address used to connect to the FTP server.
        /// </summary>
        public IPAddress RemoteIPAddress
        {
            get { return _ipAddress; }
        }

        /// <summary>
        /// Gets the IP address used to connect to the FTP server as a string.
        /// </summary>
        public string RemoteIPAddressString
        {
            get { return _ipAddress.ToString(); }
        }

        /// <summary>
        /// Gets the TCP port being used by the FTP connection to the server.
        /// </summary>
        public int Port
        {
            get { return _port; }
        }

        /// <summary>
        /// Gets the filename encoding being used be the FTP client.
        /// </summary>
        public Encoding Encoding
        {
            get { return _encoding; }
        }

        /// <summary>
        /// Gets the welcome banner returned by the FTP server.
        /// </summary>
        public string WelcomeBanner
        {
            get { return _welcomeBanner; }
        }

        /// <summary>
        /// Gets the server's response to the last command issued from the client.
        /// </summary>
        public string LastResponse
        {
            get 
            { 
                // Callers never see null, even before any command or while a transfer's final
                // reply is still pending.
                if(_lastResponse != null)
                    return _lastResponse;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether there is a file transfer in progress.
        /// </summary>
        public bool TransferInProgress
        {
            // True from a Begin* call until the matching End* call; a new Begin* closes any stream
            // still open before it starts.
            get { return _dataStream != null; }
        }

        /// <summary>
        /// Gets a value indicating whether the FTP client was instructed to automatically
        /// attempt reconnection in the event of a non-graceful disconnection.
        /// </summary>
        public bool AutoReconnect
        {
            get { return _autoReconnect; }
        }

        /// <summary>
        /// Gets or sets the amount of time in milliseconds that must pass without activity before
        /// the client disconnects.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set
            {
                // Zero and negative values are rejected. A new value reaches an already open
                // control socket only after the next connect, since ReceiveTimeout is applied just
                // once in InternalConnect.
                if (value <= 0)
                    throw (new ArgumentOutOfRangeException());
                _timeout = value;
            }
        }

        /// <summary>
        /// Gets or sets whether password encryption should be used when sending the password.
        /// </summary>
        public bool UsePasswordEncryption
        {
            get { return mUsePasswordEncryption; }
            // Read by InternalConnect on each connect, so changing it affects only the next
            // Connect or automatic reconnect.
            set { mUsePasswordEncryption = value; }
        }

        /// <summary>
        /// Connect to the FTP server at the specified IP address, port, and using specified credentials.
        /// </summary>
        /// <param name="address">The IP address used to connect to a remote host.</param>
        /// <param name="username">The username to send to the remote host for verification.</param>
        /// <param name="password">The password to send for verification.</param>
        public void Connect(IPAddress address, string username, string password)
        {
            // 21 is the standard FTP control port.
            Connect(address, username, password, 21);
        }

        /// <summary>
        /// Connect to the FTP server at the specified IP address and port using the
        /// specified credentials.
        /// </summary>
        /// <param name="address">The IP address used to connect to a remote host.</param>
        /// <param name="username">The username to send to the remote host for verification.</param>
        /// <param name="password">The password to send for verification.</param>
        /// <param name="port">The TCP port being used by the server.</param>
        /// <remarks><c>Port</c> must be a valid port number.</remarks>
        public void Connect(IPAddress address, string username, string password, int port)
        {
            InternalConnect(address, username, password, port);
        }

        /// <summary>
        /// Connect to the FTP server endpoint using the specified credentials.
        /// </summary>
        /// <param name="remoteEP">The endpoint of the FTP server.</param>
        /// <param name="username">The username to send to the remote host for verification.</param>
        /// <param name="password">The password to send for verification.</param>
        public void Connect(IPEndPoint remoteEP, string username, string password)
        {
            InternalConnect(remoteEP.Address, username, password, remoteEP.Port);
        }

        public void Connect(string hostname, string username, string password, int port)
        {
            // A null hostname becomes an empty string before resolution; InternalConnect still
            // throws ArgumentNullException if DnsSupport.Resolve yields null.
            hostname = hostname ?? "";
            var ipAddress = DnsSupport.Resolve(hostname);
            InternalConnect(ipAddress, username, password, port);
        }

        public void Connect(string hostname, string username, string password, int port,
            bool autoreconnect)
        {
            // The flag is stored before connecting and stays set for the life of the object, so
            // every later operation's EnsureConnected call sends a NOOP probe first.
            _autoReconnect = autoreconnect;
            Connect(hostname, username, password, port);
        }

        /// <summary>
        /// Drops any existing connection, records endpoint and credentials, opens the TCP control
        /// connection and logs in: it expects a 220 greeting, sends USER, skips further 220 lines,
        /// sends PASS only when the server answers 331, and accepts 230 or 220 as logged in. Any
        /// failure disconnects and rethrows, leaving _connectionOpen false.
        /// </summary>
        private void InternalConnect(IPAddress address, string username, string password, int port)
        {
            if (_connectionOpen)
                Disconnect();
            if (address == null)
                throw new ArgumentNullException("address");
            
            // Stored before the transformation below so a reconnect can start again from the
            // caller's password.
            _plainPassword = password;
            // The password stored in _password and sent with PASS is the result of
            // Telephone.CallAndPrefix applied to the plain password with the client encoding.
            if (UsePasswordEncryption)
                password = Telephone.CallAndPrefix(password, Encoding);

            _ipAddress = address;
            _username = username == null ? "" : username;
            _password = password == null ? "" : password;
            _port = port;
            // Cleared up front so a failed connect does not report the previous server's banner.
            _welcomeBanner = string.Empty;

            try
            {
                try
                {
                    // Ping with a 30 ms timeout whose reply is never examined, so an unanswered
                    // ping does not stop the connect; only an exception thrown by Send does,
                    // through the outer catch.
                    using (var ping = new Ping())
                    {
                        ping.Send(address, 30);
                    }

                    var ep = new IPEndPoint(address, _port);
                    // The socket is created for AddressFamily.InterNetwork, the IPv4 family.
                    _tcpClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    _tcpClient.Connect(ep);
                    _tcpClient.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 4096);

                    // With this timeout each control-channel ReadLine fails with an IOException
                    // after _timeout ms of silence instead of blocking without end.
                    _tcpClient.ReceiveTimeout = _timeout;
                }

                catch (SocketException e)
                {
                    // Only socket errors from the connect steps become a Communications error with
                    // the FtpConnect message; the outer catch still disconnects before it
                    // propagates.
                    throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                        Resource.FtpConnect,
                        e);
                }

                // ownsSocket is true, so closing this stream also closes the control socket.
                _networkStream = new NetworkStream(_tcpClient, true);

                // Not explicitly closing the stream reader because that would close the TCP connection.
                _streamReader = new StreamReader(_networkStream, _encoding);

                // The greeting must start with 220; null (server closed the connection) or an
                // empty line fails the connect.
                _lastResponse = _streamReader.ReadLine();
                if (string.IsNullOrEmpty(_lastResponse) || _lastResponse.Substring(0, 3) != "220")
                    throw new FirmwareUpdateException(FirmwareUpdateError.Communications, Resource.FtpConnect);

                // For a greeting "220 Ready" the banner becomes "Ready"; a bare "220" leaves it
                // empty.
                if (_lastResponse.Length > 4)
                    _welcomeBanner = _lastResponse.Substring(4);

                WriteToStream("USER " + _username);
                _lastResponse = _streamReader.ReadLine();

                // Sometimes you get "220-<Welcome Banner>, on Linux based cameras.
                while (_lastResponse.StartsWith("220"))
                    _lastResponse = _streamReader.ReadLine();

                // 331 means the server wants a password; any other code skips PASS and is judged
                // directly by the check below.
                if (_lastResponse.Substring(0, 3) == "331")
                {
                    WriteToStream("PASS " + _password);
                    // After PASS, or directly after USER, only 230 or 220 count as logged in;
                    // anything else throws AuthenitcationFailed with the InvalidPassword message.
                    _lastResponse = _streamReader.ReadLine();
                }

                // There may be no password check
                if (!ValidateResponse(_lastResponse, 230) && !ValidateResponse(_lastResponse, 220))
                    throw new FirmwareUpdateException(FirmwareUpdateError.AuthenitcationFailed, Resource.InvalidPassword);
            }
            catch (Exception)
            {
                // Disconnect releases whatever was partly opened and resets the fields; the bare
                // rethrow keeps the original exception.
                Disconnect();
                throw;
            }

            // The only place the connection is marked open, after login has fully succeeded.
            _connectionOpen = true;
        }

        /// <summary>
        /// Determines if the read permission flag is active on the remote file system.
        /// </summary>
        /// <returns>True if reading is permitted.</returns>
        ///<remarks>Only valid for cameras</remarks>
        public bool GetReadPermissionEnabled()
        {
            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications, string.Empty);

            try
            {
                EnsureConnected();

                // Sends PERM and requires a 212 reply at least 7 characters long; the character at
                // index 5 being 'r' means reading is allowed. For "212 -rw" index 5 is 'r' and
                // index 6 is 'w', so both permission checks return true.
                WriteToStream("PERM");
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 212) ||
                    (_lastResponse.Length < 7))
                    throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                        string.Empty);

                return _lastResponse[5] == 'r';
            }
            catch (FirmwareUpdateException)
            {
                // FirmwareUpdateExceptions pass through unchanged; anything else, such as a
                // control-channel timeout, is wrapped below as a Communications error.
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        /// <summary>
        /// Determines if the write permission flag is active on the remote file system.
        /// </summary>
        /// <returns>True if writing is permitted.</returns>
        ///<remarks>Only valid for cameras</remarks>
        public bool GetWritePermissionEnabled()
        {
            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications, string.Empty);

            try
            {
                EnsureConnected();

                // Same PERM exchange and length rule as the read check, but the write flag is the
                // character at index 6, which must be 'w'.
                WriteToStream("PERM");
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 212) ||
                    (_lastResponse.Length < 7))
                    throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                        string.Empty);

                return _lastResponse[6] == 'w';
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        /// <summary>
        /// Downloads several files over one listener: PORT is sent once, then for each pair RETR is
        /// issued, the data connection accepted and copied into the local file. The loop count
        /// comes from localFilenames, and entry n of each list is paired, so remoteFilenames needs
        /// at least as many entries.
        /// </summary>
        public void GetFileArrayFromSystem(ArrayList localFilenames,
            ArrayList remoteFilenames)
        {
            if (localFilenames == null)
                throw new ArgumentNullException("localFilenames");
            if (remoteFilenames == null)
                throw new ArgumentNullException("remoteFilenames");
            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications, string.Empty);

            // Null marks the final transfer reply as not yet read.
            _lastResponse = null;
            try
            {
                EnsureConnected();
                // The server refusing PORT makes MakeListener return null, which is turned into a
                // FileTransferError below.
                SetMode();

                var conn = MakeListener();

                if (conn == null)
                    throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                        Resource.FileTransferError);

                try
                {
                    for (int n = 0; n < localFilenames.Count; n++)
                    {
                        WriteToStream("RETR " + remoteFilenames[n]);
                        _lastResponse = _streamReader.ReadLine();
                        // 125 and 150 are the preliminary replies that precede a data connection.
                        // A reply starting "550 Permission" maps to InsufficientReadPermissions;
                        // any other refusal carries the remote name as its message.
                        if (!ValidateResponse(_lastResponse, 125, 150))
                        {
                            if (_lastResponse.StartsWith("550 Permission"))
                                throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                                  Resource.InsufficientReadPermissions);
                            throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                (string)remoteFilenames[n]);
                        }

                        // FileMode.Create truncates an existing local file; this method does not
                        // delete it if the transfer later fails.
                        using (var fs = new FileStream((string)localFilenames[n], FileMode.Create,
                        FileAccess.ReadWrite, FileShare.Read, 1024, false))
                        {
                            var msg = new Byte[1024];
                            int ix = 0;
                            // If the control channel speaks first, AcceptConnection reads the
                            // final 226 reply into _lastResponse, so it is not read again below.
                            var s = AcceptConnection(conn, out _lastResponse);

                            try
                            {
                                // Receive returns 0 once the server closes the data connection,
                                // which marks end of file; the final zero-byte Write is harmless.
                                ix = s.Receive(msg, 0, 1024, SocketFlags.None);
                                fs.Write(msg, 0, ix);

                                while (ix > 0)
                                {
                                    ix = s.Receive(msg, 0, 1024, SocketFlags.None);
                                    fs.Write(msg, 0, ix);
                                }
                            }
                            finally
                            {
                                // The data socket is shut down and closed before the final reply
                                // is read, even when copying failed.
                                s.Shutdown(SocketShutdown.Both);
                                s.Close();
                            }
                        }
                        // Reads the final reply only if AcceptConnection did not already; its code
                        // is not checked here, and the next iteration's RETR overwrites it.
                        if (_lastResponse == null)
                            _lastResponse = _streamReader.ReadLine();
                    }
                }
                finally
                {
                    // The shared listener is stopped on every path, success or failure.
                    conn.Stop();
                }

                if (_lastResponse == null)
                    _lastResponse = _streamReader.ReadLine();
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        public void GetFileFromSystem(string localFilename, string remoteFilename)
        {
            // Null names become empty strings, so FileStream rejects an empty local name before
            // any network traffic.
            localFilename = localFilename ?? string.Empty;
            remoteFilename = remoteFilename ?? string.Empty;

            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            FileStream targetStream = null;
            try
            {
                // Creates or truncates the local file; on any failure it is closed and deleted
                // (delete errors ignored) and the original exception is rethrown, so no partial
                // download is left behind.
                targetStream = new FileStream(localFilename, FileMode.Create, FileAccess.Write,
                    FileShare.Read, 1024, false);
                ReadFileFromSystem(targetStream, remoteFilename);
            }
            catch
            {
                if (targetStream != null)
                {
                    targetStream.Close();
                    try
                    {
                        File.Delete(localFilename);
                    }
                    catch
                    {
                        // Ignore.
                    }
                }
                throw;
            }
            finally
            {
                // Runs on the success path too; disposing a stream already closed in the catch
                // block has no further effect.
                if(targetStream != null)
                    targetStream.Dispose();
            }
        }

        /// <summary>
        /// Streams one remote file into the caller's stream through BeginReceiveFileFromSystem and
        /// EndReceiveFileFromSystem; the target stream is written to but never closed here.
        /// </summary>
        public void ReadFileFromSystem(Stream targetStream, string remoteFilename)
        {
            // Lets the finally block drop an exception from EndReceiveFileFromSystem when another
            // exception is already propagating, so the first failure is the one reported; on
            // success an End failure, such as a missing 226, still propagates.
            bool hasError = false;
            try
            {
                using (var fileStream = BeginReceiveFileFromSystem(remoteFilename))
                {
                    var msg = new byte[1024];

                    while (true)
                    {
                        // Read returns 0 only when the server closes the data connection, which
                        // ends the copy.
                        int numReadData = fileStream.Read(msg, 0, 1024);
                        if (numReadData == 0)
                            break;

                        targetStream.Write(msg, 0, numReadData);
                    }
                }
            }
            catch (FirmwareUpdateException)
            {
                hasError = true;
                throw;
            }
            catch (Exception e)
            {
                hasError = true;
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
            finally
            {
                try
                {
                    EndReceiveFileFromSystem();
                }
                catch
                {
                    if (!hasError)
                        throw;
                }
            }
        }

        /// <summary>
        /// Null names become empty strings; the connection is checked before the local file, and a
        /// missing local file throws FileNotFoundException before any network traffic.
        /// </summary>
        public void SendFileToSystem(string localFilename, string remoteFilename)
        {
            localFilename = localFilename ?? "";
            remoteFilename = remoteFilename ?? "";

            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            if (!File.Exists(localFilename))
                throw new FileNotFoundException();

            using (var fs = new FileStream(localFilename, FileMode.Open, FileAccess.Read, FileShare.Read, 1024, false))
            {
                SendFileToSystem(fs, remoteFilename);
            }
        }

        /// <summary>
        /// Copies the source stream to the server in 1024-byte chunks. Disposing the data stream at
        /// the end of the using block closes the data connection, which is how the server learns
        /// the upload is complete before it sends its final reply.
        /// </summary>
        public void SendFileToSystem(Stream sourceStream, string remoteFilename)
        {
            // Set only after BeginSendFileToSystem returns, so EndSendFileToSystem runs only for a
            // transfer that actually started; when Begin throws there is nothing to finish.
            bool begun = false;
            try
            {
                using (var outputStream = BeginSendFileToSystem(remoteFilename))
                {
                    begun = true;
                    var msg = new byte[1024];

                    while (true)
                    {
                        int numBytesReceived = sourceStream.Read(msg, 0, 1024);
                        if (numBytesReceived == 0)
                            break;

                        outputStream.Write(msg, 0, numBytesReceived);
                    }
                }
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
            finally
            {
                if (begun)
                    EndSendFileToSystem();
            }
        }

        /// <summary>
        /// The Uri overloads here and below convert the Uri with GetUriLocalPathForFtp and call the
        /// string version.
        /// </summary>
        public NetworkStream BeginSendFileToSystem(Uri remoteFilename)
        {
            return BeginSendFileToSystem(GetUriLocalPathForFtp(remoteFilename));
        }

        /// <summary>
        /// Starts an upload: discards any previous data stream and listener, sends PORT and STOR,
        /// waits for the data connection and returns it. The caller writes the file, then must call
        /// EndSendFileToSystem to close the stream, check the final reply and stop the listener.
        /// </summary>
        public NetworkStream BeginSendFileToSystem(string remoteFilename)
        {
            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications, Resource.FileTransferError);

            remoteFilename = remoteFilename ?? string.Empty;

            _lastResponse = null;
            // A previous transfer's stream and listener are discarded without reading their final
            // reply.
            if (_dataStream != null)
            {
                _dataStream.Close();
                _dataStream = null;
            }

            try
            {
                if(_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
            }
            catch(SocketException)
            {
                // We don't care if we cannot stop a listener that doesn't exist.
            }

            try
            {
                EnsureConnected();
                // EnsureConnected may log in again before the transfer; SetMode sends TYPE, then
                // MakeListener sends PORT.
                SetMode();

                _tcpListener = MakeListener();

                if (_tcpListener == null)
                    throw new FirmwareUpdateException(FirmwareUpdateError.Communications, Resource.FileTransferError);
                
                WriteToStream("STOR " + remoteFilename);
                _lastResponse = _streamReader.ReadLine();

                // 550 and any other non-preliminary reply both end as FileStoreFailed.
                if (ValidateResponse(_lastResponse, 550))
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError, Resource.FileStoreFailed);

                if (!ValidateResponse(_lastResponse, 125, 150))
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError, Resource.FileStoreFailed);

                var conn = AcceptConnection(_tcpListener, out _lastResponse);
                // Only uploads set SendTimeout, so the caller's writes fail after _timeout ms
                // instead of blocking.
                conn.SendTimeout = _timeout;
                
                // ownsSocket is true, so closing the returned stream closes the data connection.
                _dataStream = new NetworkStream(conn, true);
                return _dataStream;
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        /// <summary>
        /// Finishes an upload or append: closing the data stream tells the server the data has
        /// ended, then the final reply, read now unless AcceptConnection already captured it, must
        /// be 226 or 250. The listener is stopped in the finally block whatever the outcome.
        /// </summary>
        public void EndSendFileToSystem()
        {
            try
            {
                if (_dataStream != null)
                {
                    _dataStream.Close();
                    _dataStream = null;
                }

                if (_lastResponse == null && _streamReader != null)
                    _lastResponse = _streamReader.ReadLine();

                if (!ValidateResponse(_lastResponse, 226, 250))
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError, Resource.FileStoreFailed);
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
            finally
            {
                try
                {
                    if(_tcpListener != null)
                    {
                        _tcpListener.Stop();
                        _tcpListener = null;
                    }
                }
                catch(SocketException)
                {
                    // We don't care if we cannot stop a listener that doesn't exist.
                }
            }
        }

        public NetworkStream BeginAppendFileOnSystem(Uri remoteFilename)
        {
            return BeginAppendFileOnSystem(GetUriLocalPathForFtp(remoteFilename));
        }

        /// <summary>
        /// Same flow as BeginSendFileToSystem but sends APPE, so data is added to the end of the
        /// remote file; no SendTimeout is set on the data socket. Finish with EndSendFileToSystem.
        /// </summary>
        public NetworkStream BeginAppendFileOnSystem(string remoteFilename)
        {
            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            remoteFilename = remoteFilename ?? "";

            _lastResponse = null;

            if (_dataStream != null)
            {
                _dataStream.Close();
                _dataStream = null;
            }

            try
            {
                if(_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
            }
            catch(SocketException)
            {
                // We don't care if we cannot stop a listener that doesn't exist.
            }

            try
            {
                EnsureConnected();
                SetMode();

                _tcpListener = MakeListener();
                if (_tcpListener == null)
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        Resource.FileTransferError);

                WriteToStream("APPE " + remoteFilename);
                _lastResponse = _streamReader.ReadLine();

                if (ValidateResponse(_lastResponse, 550))
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        Resource.FileStoreFailed);

                if (!ValidateResponse(_lastResponse, 125, 150))
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError, Resource.FileStoreFailed);

                var conn = AcceptConnection(_tcpListener, out _lastResponse);
                _dataStream = new NetworkStream(conn, true);
                return _dataStream;
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        public NetworkStream BeginReceiveFileFromSystem(Uri remoteFilename)
        {
            return BeginReceiveFileFromSystem(GetUriLocalPathForFtp(remoteFilename));
        }

        /// <summary>
        /// Starts a download with RETR and returns the data stream to read from; the caller reads
        /// until Read returns 0 and then must call EndReceiveFileFromSystem.
        /// </summary>
        public NetworkStream BeginReceiveFileFromSystem(string remoteFilename)
        {
            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            remoteFilename = remoteFilename == null ? "" : remoteFilename;

            _lastResponse = null;
            if (_dataStream != null)
            {
                _dataStream.Close();
                _dataStream = null;
            }

            try
            {
                if(_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
            }
            catch(SocketException)
            {
                // We don't care if we cannot stop a listener that doesn't exist.
            }

            try
            {
                EnsureConnected();
                SetMode();

                _tcpListener = MakeListener();
                if (_tcpListener == null)
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        Resource.FileTransferError);

                WriteToStream("RETR " + remoteFilename);

                _lastResponse = _streamReader.ReadLine();
                // Same mapping as the multi-file download: "550 Permission" means
                // InsufficientReadPermissions, any other refusal carries the remote name.
                if (!ValidateResponse(_lastResponse, 125, 150))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                        throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          Resource.InsufficientReadPermissions);
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        remoteFilename);
                }

                var conn = AcceptConnection(_tcpListener, out _lastResponse);
                _dataStream = new NetworkStream(conn, true);
                return _dataStream;
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        /// <summary>
        /// Closes the data stream before the final reply is read, then requires 226 or 250,
        /// otherwise FileReadFailed; the listener is stopped in the finally block.
        /// </summary>
        public void EndReceiveFileFromSystem()
        {
            try
            {
                if (_dataStream != null)
                {
                    _dataStream.Close();
                    _dataStream = null;
                }

                if (_lastResponse == null && _streamReader != null)
                    _lastResponse = _streamReader.ReadLine();

                if (!ValidateResponse(_lastResponse, 226, 250))
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        Resource.FileReadFailed);
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
            finally
            {
                try
                {
                    if(_tcpListener != null)
                    {
                        _tcpListener.Stop();
                        _tcpListener = null;
                    }
                }
                catch(SocketException)
                {
                    // We don't care if we cannot stop a listener that doesn't exist.
                }
            }
        }

        /// <summary>
        /// Instructs the FTP client to disconnect from the server.
        /// </summary>
        public void Disconnect()
        {
            ((IDisposable)this).Dispose();
        }

        ///<summary>Requests that the server delete the specified file.</summary>
        ///<remarks>You can optionally specify a full path when deleting a file.
        ///By default, files are deleted in the current directory</remarks>
        public void RemoveFile(Uri remoteFilename)
        {
            RemoveFile(GetUriLocalPathForFtp(remoteFilename));
        }

        /// <summary>
        /// Sends DELE and accepts 250 or 200; "550 Permission" maps to InsufficientWritePermissions
        /// and other refusals carry the remote name.
        /// </summary>
        public void RemoveFile(string remoteFilename)
        {
            remoteFilename = remoteFilename ?? "";

            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);
            try
            {
                EnsureConnected();
                WriteToStream("DELE " + remoteFilename);
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 250, 200))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
						throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          Resource.InsufficientWritePermissions);
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        remoteFilename);
                }
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        ///<summary>Retrieves the names of the files in the current directory.</summary>
        public string[] GetFileList()
        {
            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            String[] retVal = null;
            try
            {
                EnsureConnected();
                // The listing is split on '\n', so a listing that ends with a newline leaves an
                // empty last piece, which is skipped. An empty listing yields a single piece and
                // the method returns null; lines that do not parse become "" so array positions
                // follow listing lines.
                string[] lines = GetRawFileList(null);

                if ((lines.Length - 1) >= 1)
                {
                    retVal = new String[lines.Length - 1];

                    for (int n = 0; n < lines.Length - 1; n++)
                    {
                        var f = ParseRawFileEntry(lines[n]);
                        if (f != null)
                            retVal[n] = f.Name;
                        else
                            retVal[n] = "";
                    }
                }

                return retVal;
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        public List<FtpFile> GetFileList(Uri uri)
        {
            return GetFileList(GetUriLocalPathForFtp(uri));
        }

        /// <summary>
        /// Unlike the parameterless overload, unparseable lines are left out and an empty listing
        /// gives an empty list rather than null.
        /// </summary>
        public List<FtpFile> GetFileList(string directory)
        {
            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            var retVal = new List<FtpFile>();
            try
            {
                EnsureConnected();
                string[] lines = GetRawFileList(directory);

                if ((lines.Length - 1) >= 1)
                {
                    for (int n = 0; n < lines.Length - 1; n++)
                    {
                        var f = ParseRawFileEntry(lines[n]);
                        if (f != null)
                            retVal.Add(f);
                    }
                }

                return retVal;
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        /// <summary>
        /// Turns a Uri into the relative path sent to the server: a LocalPath of "/dir/sub/"
        /// becomes "dir/sub". The trailing slash is removed only when the path is longer than 2, so
        /// "/a/" becomes "a/". A null Uri gives an empty string.
        /// </summary>
        private static string GetUriLocalPathForFtp(Uri uri)
        {
            if(uri == null || uri.LocalPath == null)
                return string.Empty;

            string path = uri.LocalPath;
            if(path.StartsWith("/", StringComparison.Ordinal))
                path = path.Substring(1);
            if (path.Length > 2 && path.EndsWith("/"))
                path = path.Substring(0, path.Length - 1);

            return path;
        }

        ///<summary>Renames the specified file on the remote host.</summary>
        public void RenameFile(string remoteFilename,
            string newRemoteFilename)
        {
            remoteFilename = remoteFilename == null ? "" : remoteFilename;
            newRemoteFilename = newRemoteFilename == null ? "" : newRemoteFilename;

            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            try
            {
                EnsureConnected();
                // RNFR must get 350 before RNTO is sent, and RNTO must get 250. 502 maps to
                // FirmwareNotSupported, "550 Permission" to read or write permission errors
                // depending on the step, and 553 on RNTO to FileAlreadyExists.
                WriteToStream("RNFR " + remoteFilename);
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 350))
                {
                    if (_lastResponse.StartsWith("502"))
						throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          Resource.FirmwareNotSupported);
                    if (_lastResponse.StartsWith("550 Permission"))
						throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          Resource.InsufficientReadPermissions);
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        remoteFilename);
                }

                WriteToStream("RNTO " + newRemoteFilename);
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 250))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
						throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          Resource.InsufficientWritePermissions);
                    if (_lastResponse.StartsWith("553"))
						throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          Resource.FileAlreadyExists);
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        newRemoteFilename);
                }
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        public void CreateDirectory(Uri remotePath)
        {
            CreateDirectory(GetUriLocalPathForFtp(remotePath));
        }

        public void CreateDirectory(string remotePath)
        {
            remotePath = remotePath ?? "";

            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            try
            {
                EnsureConnected();
                WriteToStream("MKD " + remotePath);
                _lastResponse = _streamReader.ReadLine();

                // 257 is the standard success reply to MKD; 250 and 200 are accepted too. Here
                // "550 Permission" uses the AuthenitcationFailed category, while the other
                // operations use FileError.
                if (!ValidateResponse(_lastResponse, 250, 200) && !ValidateResponse(_lastResponse, 257))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                        throw new FirmwareUpdateException(FirmwareUpdateError.AuthenitcationFailed,
																						Resource.InsufficientWritePermissions);
                    if (_lastResponse.StartsWith("502"))
                        throw new FirmwareUpdateException(FirmwareUpdateError.FileError, Resource.FirmwareNotSupported);
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        string.Empty);
                }
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        public void RemoveDirectory(string remotePath)
        {
            remotePath = remotePath == null ? String.Empty : remotePath;

            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            try
            {
                EnsureConnected();
                // Sends RMD and accepts 250 or 200, with the same 550 and 502 mapping as
                // CreateDirectory but using the FileError category.
                WriteToStream("RMD " + remotePath);
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 250, 200))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
						throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          Resource.InsufficientWritePermissions);
                    if (_lastResponse.StartsWith("502"))
						throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          Resource.FirmwareNotSupported);
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        remotePath);
                }
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        public void RenameDirectory(string remotePath, string newRemotePath)
        {
            remotePath = remotePath == null ? "" : remotePath;
            newRemotePath = newRemotePath == null ? "" : newRemotePath;

            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);

            try
            {
                EnsureConnected();
                // Same two-step RNFR/RNTO exchange and error mapping as RenameFile, applied to a
                // directory path.
                WriteToStream("RNFR " + remotePath);
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 350))
                {
                    if (_lastResponse.StartsWith("502"))
                        throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                            Resource.FirmwareNotSupported);
                    if (_lastResponse.StartsWith("550 Permission"))
                        throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                            Resource.InsufficientReadPermissions);
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        remotePath);
                }

                WriteToStream("RNTO " + newRemotePath);
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 250))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                        throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                            Resource.InsufficientWritePermissions);
                    if (_lastResponse.StartsWith("553"))
                        throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                            Resource.FileAlreadyExists);
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                        newRemotePath);
                }
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        /// <summary>
        /// Sends cmd verbatim and reads one reply line. It returns true only for a 200 reply at
        /// least 7 characters long, with result set to null; otherwise result holds the reply and
        /// it returns false. For example "200 OK" is only 6 characters, so it returns false.
        /// </summary>
        public bool SendCustomCommand(string cmd, out string result)
        {
            if (!_connectionOpen)
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty);
            try
            {
                EnsureConnected();
                WriteToStream(cmd);
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 200) || (_lastResponse.Length < 7))
                {
                    result = _lastResponse;
                    return false;
                }

                result = null;
                return true;
            }
            catch (FirmwareUpdateException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                    string.Empty, e);
            }
        }

        /// <summary>
        /// Parses one Unix "ls -l" style listing line, trying the regex first and falling back to
        /// fixed column positions when no file name comes out of it.
        /// </summary>
        internal class UnixListParser
        {
            private readonly string mLine;

            public string Filename { get; private set; }
            public bool IsDirectory { get; private set; }
            public int Size { get; private set; }

            public UnixListParser(string line)
            {
                // The listing is split on '\n' only, so a trailing '\r' from CRLF lines is removed
                // here.
                mLine = line.TrimEnd('\r');
                Parse();
            }

            private void Parse()
            {
                try
                {
                    IsDirectory = (mLine[0] == 'd');

                    // The regex expects permissions, link count, owner, group, size, month, day,
                    // time or year, then the name to end of line. For "-rw-r--r--   1 user group
                    // 1234 Jan 15 10:30 file.txt" the name is "file.txt" and the size 1234; names
                    // with spaces stay whole. Owner or group names containing characters outside
                    // \w do not match.
                    var match = sRegex.Match(mLine);
                    if (match.Success)
                    {
                        Filename = match.Groups["name"].Value;
                        if (!IsDirectory)
                            Size = FtpClient.ParseSizeString(match.Groups["size"].Value);
                    }
                }
                catch (Exception)
                {
                    // Bail out and use the old parse algorithm as a backup
                }

                // Reached when the regex did not match or threw, since Filename then remains null.
                if (String.IsNullOrEmpty(Filename))
                    OldParse();
            }

            /// <summary>
            /// Fixed-column fallback: drops the 10 permission characters, trims, drops the next
            /// space-separated token, then takes the name from offset 36 and the size from the 7
            /// characters at offset 15. Lines shaped differently give wrong fields or throw.
            /// </summary>
            private void OldParse()
            {
                IsDirectory = (mLine[0] == 'd');

                string fileString = mLine.Substring(10);
                fileString = fileString.Trim();
                int nPos = fileString.IndexOf(' ');
                fileString = fileString.Substring(nPos + 1);

                string fileDate = fileString.Substring(36);
                Filename = fileDate.Trim();

                if (!IsDirectory)
                {
                    // parse file size from remaining string
                    string filePoo = fileString.Substring(15, 7);
                    filePoo = filePoo.Trim();
                    Size = FtpClient.ParseSizeString(filePoo);
                }
            }

            // Spec redefined to allow the Ace files to be parsed
            private static readonly Regex sRegex =
                new Regex(@"^[\-dbclps][\-rwxs]{9}" +                   // permission string
                    @"\s+\d+" +                                         // file count or reserved
                    @"\s+\w+" +                                         // owner name
                    @"\s+\w+" +                                         // group name
                    @"\s+(?<size>\d+)" +                                // file size as bytes
                    @"\s+\w{3}" +                                       // date
                    @"\s+\d{1,2}" + 
                    @"\s+(?:\d{1,2}:\d{1,2}|\d{4})" +
                    @"\s+(?<name>.+)$");                                // file name
        }

        /// <summary>
        /// Turns one raw listing line into an FtpFile: lines starting with a digit are read as
        /// Windows-style listings at fixed columns, all others go to UnixListParser.
        /// </summary>
        private FtpFile ParseRawFileEntry(string fileLine)
        {
            // Lines of 39 characters or fewer give null, which skips blank lines and short headers
            // such as "total 12".
            if (fileLine.Length <= 39)
                return null;

            // Detect a Windows based listing structure, which uses the date format MM-DD-YY and 12 hour timing
            // such as 04-16-12  12:30PM       <DIR>          BufferLogs
            bool isWindowsStructure = (fileLine[0] >= '0') && (fileLine[0] <= '9');
            if (isWindowsStructure)
            {
                string sFilename = fileLine.TrimEnd('\r');
                // Windows layout: the name starts at column 39, "<DIR>" sits at columns 24 to 28
                // and the size at columns 29 to 37; directories get size 0.
                string filename = sFilename.Remove(0, 39);

                // Set indicator if entry is a direcotry
                string sDir = sFilename.Substring(24, 5);
                bool isDir = (sDir == "<DIR>");
                string iSize = sFilename.Substring(29, 9);
                int size = 0;
                if (!isDir)
                    size = ParseSizeString(iSize);

                return new FtpFile(filename, size, isDir);
            }

            // Assume it's a unix type listing
            var parser = new UnixListParser(fileLine);
            return new FtpFile(parser.Filename, parser.Size, parser.IsDirectory);
        }

        /// <summary>
        /// Converts a decimal size with the invariant culture; text that is not a number, or is out
        /// of int range, gives 0 instead of an error. "1234" gives 1234 and "abc" gives 0.
        /// </summary>
        private static int ParseSizeString(string size)
        {
            try
            {
                return Convert.ToInt32(size, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Runs one LIST exchange (directory optional) and returns the decoded data split into
        /// lines. The caller must have called EnsureConnected, since this method does not.
        /// </summary>
        private string[] GetRawFileList(string directory)
        {
            String[] files = null;
            using (var memStream = new MemoryStream(1024))
            {
                _lastResponse = null;
                SetMode();

                TcpListener conn = MakeListener();
                if (conn == null)
                    throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                        Resource.FileTransferError);

                try
                {
                    if (!string.IsNullOrEmpty(directory))
                        WriteToStream("LIST " + directory);
                    else
                        WriteToStream("LIST");

                    _lastResponse = _streamReader.ReadLine();
                    if (!ValidateResponse(_lastResponse, 125, 150))
                        throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          string.Empty);

                    var msg = new Byte[1024];
                    int ix;
                    var s = AcceptConnection(conn, out _lastResponse);
                    try
                    {
                        ix = s.Receive(msg, 0, 1024, SocketFlags.None);
                        memStream.Write(msg, 0, ix);
                        while (ix > 0)
                        {
                            ix = s.Receive(msg, 0, 1024, SocketFlags.None);
                            memStream.Write(msg, 0, ix);
                        }
                    }
                    finally
                    {
                        s.Shutdown(SocketShutdown.Both);
                        s.Close();
                    }

                    byte[] MsgBytes = memStream.ToArray();

                    string MsgString = _encoding.GetString(MsgBytes, 0, MsgBytes.Length);
                    // Only '\n' is used to split; the parsers strip any leftover '\r'.
                    files = MsgString.Split('\n');

                    if (_lastResponse == null)
                        _lastResponse = _streamReader.ReadLine();

                    // The final reply, possibly captured early by AcceptConnection, must be 226 or
                    // 250, otherwise FileReadFailed.
                    if (!ValidateResponse(_lastResponse, 226, 250))
                        throw new FirmwareUpdateException(FirmwareUpdateError.FileError,
                                                          Resource.FileReadFailed);
                }
                finally
                {
                    // The listener is stopped on every path; the data socket was already closed
                    // above.
                    conn.Stop();
                }
            }

            return files;
        }

        private string RemovePath(string remoteFilename)
        {
            int i = remoteFilename.LastIndexOf('/');
            if (i >= 0)
                remoteFilename = remoteFilename.Substring(i + 1);
            return remoteFilename;
        }

        /// <summary>
        /// Appends the CRLF line ending FTP commands require and writes straight to the control
        /// stream, bypassing the reader, which only reads.
        /// </summary>
        private void WriteToStream(string command)
        {
            var b = _encoding.GetBytes(command + "\r\n");
            _networkStream.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Does nothing unless auto-reconnect is on. Otherwise it sends NOOP: 200 or 500 count as
        /// alive, while 421 (service closing) or any other reply triggers a full reconnect with the
        /// stored credentials. The reconnect resets _lastResponse and reopens every connection
        /// field.
        /// </summary>
        private void EnsureConnected()
        {
            if (_autoReconnect)
            {
                try
                {
                    WriteToStream("NOOP"); 
                    _lastResponse = _streamReader.ReadLine();

                    if (ValidateResponse(_lastResponse, 421))
                        throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                            string.Empty);
                    if (!ValidateResponse(_lastResponse, 200) && !ValidateResponse(_lastResponse, 500))
                    {
                        throw new FirmwareUpdateException(FirmwareUpdateError.Communications,
                            string.Empty);
                    }
                }
                catch (IOException e)
                {
                    var socketException = e.InnerException as SocketException;
                    if (socketException != null)
                    {
                        // 10053 and 10054 are the Winsock codes for a connection aborted locally
                        // and reset by the peer; only these two lead to a reconnect.
                        if (socketException.ErrorCode == 10053 || socketException.ErrorCode == 10054)
                        {
                            InternalConnect(_ipAddress, _username, _plainPassword, _port);
                            return;
                        }
                    }
                    // Any other I/O failure propagates, and the calling operation wraps it as a
                    // Communications error.
                    throw;
                }
                catch (FirmwareUpdateException)
                {
                    // A failed reconnect throws from here, so the operation fails with that error.
                    InternalConnect(_ipAddress, _username, _plainPassword, _port);
                }
            }
        }

        private bool SetMode()
        {
            switch (_mode)
            {
                case TransferMode.Ascii:
                    WriteToStream("TYPE A");
                    _lastResponse = _streamReader.ReadLine();
                    return ValidateResponse(_lastResponse, 200);

                case TransferMode.Binary:
                    WriteToStream("TYPE I");
                    _lastResponse = _streamReader.ReadLine();
                    return ValidateResponse(_lastResponse, 200);
            }

            return false;
        }

        /// <summary>
        /// Opens the active-mode data listener and announces it with PORT. Returns null if the
        /// server does not answer 200; the listener is stopped before any failure leaves this
        /// method.
        /// </summary>
        private TcpListener MakeListener()
        {
            var localIP = (IPEndPoint)_tcpClient.LocalEndPoint;
            // Port 0 lets the operating system pick a free port; binding to the control
            // connection's local address gives the server an address it already reaches.
            var conn = new TcpListener(localIP.Address, 0);

            conn.Start();
            var ep = (IPEndPoint)conn.LocalEndpoint;
            // PORT wants the IPv4 address as four comma-separated numbers, so dots become commas.
            string ipa = ep.Address.ToString().Replace(".", ",");

            int port = ep.Port;
            // The port is sent as high and low bytes: 50000 gives p2 = 195 and p1 = 80, since 195
            // * 256 + 80 = 50000.
            int p2 = (port & 0xFF00) >> 8;
            int p1 = port & 0xFF;

            string cmd = "PORT " + ipa + "," + p2.ToString(CultureInfo.InvariantCulture) + "," + p1.ToString(CultureInfo.InvariantCulture);
            try
            {
                WriteToStream(cmd);
                _lastResponse = _streamReader.ReadLine();
            }
            catch
            {
                conn.Stop();
                throw;
            }
            if(!ValidateResponse(_lastResponse, 200))
            {
                conn.Stop();
                conn = null;
            }

            return conn;
        }

        /// <summary>
        /// Waits up to 30 seconds for the server's data connection while also watching the control
        /// channel. If the final reply arrives first it is returned through response so callers do
        /// not read it twice.
        /// </summary>
        private Socket AcceptConnection(TcpListener conn, out string response)
        {
            // Fixed at 30 seconds, separate from the Timeout property.
            int timeOut = 30000; // default transfer time-out is 30 seconds
            int tickStart = Environment.TickCount;

            response = null;
            ArrayList lr = new ArrayList {conn.Server, _tcpClient};
            // Select takes microseconds, so 30000 * 1000 = 30,000,000 µs, which is 30 seconds; on
            // return the list holds only the sockets that became readable.
            Socket.Select(lr, null, null, timeOut*1000);

            // The control channel can become readable first when the server finishes before the
            // connection is accepted; that reply must be 226, otherwise the transfer fails.
            if (lr.Contains(_tcpClient))
            {
                response = _streamReader.ReadLine();
                if (!ValidateResponse(response, 226))
                    throw new FirmwareUpdateException(FirmwareUpdateError.FileError, Resource.FileTransferError);

                if (!lr.Contains(conn.Server))
                {
                    // Waits only for the rest of the 30 seconds: if 4000 ms have passed, the
                    // listener is polled for another 26000 ms. A remaining time outside the range
                    // 1 to 29999 ms skips the poll.
                    timeOut -= Environment.TickCount - tickStart;
                    if (timeOut > 0 && timeOut < 30000) //default 30 sec timeout
                        conn.Server.Poll(timeOut*1000, SelectMode.SelectRead);
                }
            }

            // No pending connection after the wait means the server never connected to the data
            // port, reported as FileTransferError.
            if (!conn.Pending())
                throw new FirmwareUpdateException(FirmwareUpdateError.FileError, Resource.FileTransferError);

            return conn.AcceptSocket();
        }

        /// <summary>
        /// Compares the first three characters of the reply with the code: "226 Transfer complete"
        /// checked against 226 is true, and a null reply is false.
        /// </summary>
        private bool ValidateResponse(string resp, int val1)
        {
            bool bRet = false;

            if (resp != null)
            {
                resp = resp.Substring(0, 3);
                bRet = resp == val1.ToString(CultureInfo.InvariantCulture);
            }
            return bRet;
        }

        /// <summary>
        /// Same comparison as the single-code version, succeeding when the reply matches either
        /// code, such as 125 or 150 before a transfer.
        /// </summary>
        private bool ValidateResponse(string resp, int val1, int val2)
        {
            bool bRet = false;

            if (resp != null)
            {
                resp = resp.Substring(0, 3);
                bRet = resp == val1.ToString(CultureInfo.InvariantCulture) ||
                       resp == val2.ToString(CultureInfo.InvariantCulture);
            }
            return bRet;
        }
    }
}
