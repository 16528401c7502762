/*
 * Implements an FTP client with a raw control socket and active-mode data connections.
 * InternalConnect opens the control socket, reads the 220 greeting and logs in with USER and PASS.
 * After that, every command goes out through WriteToStream, and one reply line is read into
 * _lastResponse, which ValidateResponse checks by its three-digit code. Transfers and listings
 * open a local listener, announce it with PORT, send the command and accept the server's inbound
 * data connection in AcceptConnection. Streaming transfers are split into a Begin call, which
 * returns the data stream, and an End call, which closes that stream and reads the pending
 * completion reply. When AutoReconnect is set, EnsureConnected probes with NOOP before most
 * operations and logs in again with the stored credentials if the link is gone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.Properties;
using FtpFile = Cognex.InSight.FirmwareUpdate.Internal.FtpFile;
using Telephone = Cognex.InSight.FirmwareUpdate.Internal.Telephone;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// An instance holds one control connection, plus at most one pending data stream and listener,
    /// all in fields. Every operation reads and overwrites the shared _lastResponse, so calls on
    /// one instance form a single command/reply sequence on the control channel.
    /// </summary>
    public class FtpClient : IDisposable
    {
        /// <summary>
        /// Chooses which TYPE command SetMode sends before each data transfer. _mode starts as
        /// Binary and no member of this class assigns it afterwards, so "TYPE I" is what gets sent.
        /// </summary>
        private enum TransferMode
        {
            Ascii,
            Binary
        }
        /// <summary>
        /// Becomes true only as the last step of a successful InternalConnect and is cleared by
        /// Dispose. Nearly every public operation checks it first and throws FtpOpenFailed when it
        /// is false.
        /// </summary>
        private bool _connectionOpen;
        private IPAddress _ipAddress;
        private TransferMode _mode = TransferMode.Binary;
        /// <summary>
        /// Standard FTP control port, used until a Connect overload supplies another.
        /// </summary>
        private int _port = 21;
        /// <summary>
        /// Control-channel socket. MakeListener also reads its local address to build the PORT
        /// command, and AcceptConnection watches it with Select for early replies.
        /// </summary>
        private Socket _tcpClient;
        /// <summary>
        /// Wraps _tcpClient and owns it, so closing this stream closes the socket. Commands are
        /// written here directly, while replies are read through _streamReader.
        /// </summary>
        private NetworkStream _networkStream;
        private StreamReader _streamReader;
        readonly private Encoding _encoding;
        /// <summary>
        /// Most recent reply line from the server. The Begin methods and GetRawFileList set it to
        /// null to mean "completion reply not yet read", and AcceptConnection may fill it early
        /// when the reply beats the data connection.
        /// </summary>
        private string _lastResponse;
        /// <summary>
        /// Listener of the pending Begin transfer. It is stopped by the matching End call, by the
        /// next Begin call, or by Dispose.
        /// </summary>
        private TcpListener _tcpListener;
        /// <summary>
        /// Data stream handed out by the Begin methods. While it is non-null, TransferInProgress
        /// reports true.
        /// </summary>
        private NetworkStream _dataStream;
        private string _username = "";
        /// <summary>
        /// When UsePasswordEncryption is on, this holds the value after Telephone.CallAndPrefix,
        /// which is what PASS sends.
        /// </summary>
        private string _password = "";
        /// <summary>
        /// Password exactly as the caller passed it. EnsureConnected reconnects with this value
        /// because InternalConnect applies the encryption transform itself, so passing _password
        /// back would transform it a second time.
        /// </summary>
        private string _plainPassword = "";
        /// <summary>
        /// Set only by the five-argument Connect overload. The other overloads leave its previous
        /// value in place, so it carries over across reconnects.
        /// </summary>
        private bool _autoReconnect;
        private string _welcomeBanner = String.Empty;
        /// <summary>
        /// Milliseconds. Used as the control socket's ReceiveTimeout and as the SendTimeout of
        /// upload data sockets.
        /// </summary>
        private int _timeout = 10000;

        #region Dispose

        /// <summary>
        /// Closes the reader, control stream, control socket, listener and data stream, ignoring any errors. It
        /// then resets the fields, so a second call is harmless and Connect can be used again
        /// afterwards. Disconnect takes the same path.
        /// </summary>
        void IDisposable.Dispose()
        {
            try
            {
                if (_streamReader != null)
                {
                    _streamReader.Close();
                }
                if (_networkStream != null)
                {
                    _networkStream.Close();
                }
                if (_tcpClient != null)
                {
                    _tcpClient.Close();
                }
                if (_tcpListener != null)
                {
                    _tcpListener.Stop();
                }
                if (_dataStream != null)
                {
                    _dataStream.Close();
                }
            }
            catch (Exception)
            {
            }

            // The remote address, user name, passwords and banner are not cleared here, so
            // RemoteIPAddress and WelcomeBanner still report the last session after Disconnect.
            _streamReader = null;
            _networkStream = null;
            _tcpClient = null;
            _tcpListener = null;
            _dataStream = null;

            _connectionOpen = false;

            GC.SuppressFinalize(this);
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Encoding.Default varies by platform, and the chosen encoding governs command bytes,
        /// reply decoding and listing text alike.
        /// </summary>
        public FtpClient() : this(Encoding.Default) { }

        public FtpClient(Encoding encoding)
        {
            // The same encoding is used for WriteToStream, for the StreamReader built in
            // InternalConnect, and for decoding LIST data in GetRawFileList.
            _encoding = encoding;
        }

        #endregion
        #region "Public Property"

        public bool Connected { get { return _connectionOpen; } }
        public string Username { get { return _username; } }
        public string Password { get { return _password; } }
        public IPAddress RemoteIPAddress { get { return _ipAddress; } }
        /// <summary>
        /// Dereferences _ipAddress, which stays null until InternalConnect has stored an address,
        /// so calling this before any Connect throws.
        /// </summary>
        public string RemoteIPAddressString { get { return _ipAddress.ToString(); } }
        public int Port { get { return _port; } }
        public Encoding Encoding { get { return _encoding; } }
        public string WelcomeBanner { get { return _welcomeBanner; } }
        /// <summary>
        /// Null becomes an empty string, which happens before the first reply or while a Begin
        /// transfer is waiting for its completion reply.
        /// </summary>
        public string LastResponse { get { return _lastResponse ?? string.Empty; } }
        public bool TransferInProgress { get { return (_dataStream != null); } }
        public bool AutoReconnect { get { return _autoReconnect; } }

        /// <summary>
        /// Zero or negative values throw. A new value affects only sockets created later: the
        /// control socket at the next connect and the data socket of the next
        /// BeginSendFileToSystem.
        /// </summary>
        public int Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _timeout = value;
            }
        }

        private bool mUsePasswordEncryption;
        /// <summary>
        /// InternalConnect reads this on each connect, so it must be set before Connect or a
        /// reconnect for the password to be passed through Telephone.CallAndPrefix.
        /// </summary>
        public bool UsePasswordEncryption
        {
            get { return mUsePasswordEncryption; }
            set { mUsePasswordEncryption = value; }
        }
        
        #endregion
        #region "Connect Methods"

        public void Connect(IPAddress address, string username, string password)
        {
            // Uses the standard control port 21.
            Connect(address, username, password, 21);
        }

        public void Connect(IPAddress address, string username, string password, int port)
        {
            InternalConnect(address, username, password, port);
        }

        public void Connect(IPEndPoint remoteEP, string username, string password)
        {
            // Takes both address and port from the endpoint.
            InternalConnect(remoteEP.Address, username, password, remoteEP.Port);
        }

        public void Connect(string hostname, string username, string password, int port)
        {
            // A null hostname is turned into an empty string before resolution. A null resolved
            // address is then rejected by InternalConnect with ArgumentNullException.
            hostname = hostname ?? "";
            IPAddress ipaddress = DnsSupport.Resolve(hostname);

            InternalConnect(ipaddress, username, password, port);
        }

        public void Connect(string hostname, string username, string password, int port, bool autoreconnect)
        {
            // Stored before connecting, so EnsureConnected also sees it on every later operation,
            // not just this connect.
            _autoReconnect = autoreconnect;
            Connect(hostname, username, password, port);
        }

        /// <summary>
        /// Drops any open session, then opens the control socket, reads the greeting and logs in.
        /// Any failure after the address check runs Disconnect before rethrowing, so a failed
        /// connect always leaves the instance closed. EnsureConnected also calls this while a
        /// session is marked open, which is why the leading Disconnect is needed.
        /// </summary>
        private void InternalConnect(IPAddress address, string username, string password, int port)
        {
            if (_connectionOpen == true)
            {
                Disconnect();
            }

            // Because this check comes after the Disconnect, passing a null address still closes
            // an existing session before it throws.
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            // Captured before the transform below, so reconnects can start again from the original
            // value.
            _plainPassword = password;
            if (UsePasswordEncryption)
            {
                password = Telephone.CallAndPrefix(password, Encoding);
            }

            _ipAddress = address;
            // Null credentials become empty strings, so USER and PASS are still sent, with an
            // empty argument.
            _username = username ?? "";
            _password = password ?? "";
            _port = port;
            // Cleared up front so a failed connect does not leave the previous server's banner
            // visible.
            _welcomeBanner = string.Empty;

            try
            {
                // Try to open a connection to the FTP server
                try
                {
                    // Open a ping which will force an early return when the device is unplugged. If it's physically
                    // connected, failure will occur quickly.
                    using (Ping ping = new Ping())
                    {
                        // The ping reply is never examined. An unanswered ping does not stop the
                        // connect, and only the TCP connect that follows decides success.
                        ping.Send(address, 30);
                    }

                    IPEndPoint remoteEP = new IPEndPoint(address, _port);
                    // An IPv4 TCP socket, which matches MakeListener, since its PORT command can
                    // only encode a dotted IPv4 address.
                    _tcpClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    _tcpClient.Connect(remoteEP);
                    _tcpClient.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 4096);
                    // With this timeout, each ReadLine on the control channel fails with an
                    // IOException if no data arrives within _timeout milliseconds.
                    _tcpClient.ReceiveTimeout = _timeout;
                }
                catch (SocketException ex)
                {
                    // Only socket-level connect failures are wrapped here. Other exceptions reach
                    // the outer catch unchanged.
                    throw new SdkException(SdkExceptionCodes.FtpOpenFailed, Resource.FtpConnect, ex);
                }

                // ownsSocket is true, so closing the stream in Dispose also closes _tcpClient.
                _networkStream = new NetworkStream(_tcpClient, true);
                _streamReader = new StreamReader(_networkStream, _encoding);

                // make sure the server was able to connect too
                // 220 is a common return code saying USER command is waiting.
                _lastResponse = _streamReader.ReadLine();
                // The greeting must start with code 220. A null or empty line fails this check,
                // while a line of one or two characters makes Substring throw, which the outer
                // catch also turns into a disconnect and rethrow.
                if (string.IsNullOrEmpty(_lastResponse) || _lastResponse.Substring(0, 3) != "220")
                {
                    throw new SdkException(SdkExceptionCodes.FtpOpenFailed, Resource.FtpConnect);
                }

                // if there's a message after error code 220, it's the welcome
                // banner, so strip off the numeric code at the beginning
                if (_lastResponse.Length > 4)
                {
                    // For a greeting "220 Ready", characters from index 4 give "Ready". The Length
                    // > 4 test ensures at least one character follows "220 ".
                    _welcomeBanner = _lastResponse.Substring(4);
                }

                // send user command
                WriteToStream(String.Concat("USER ", _username));
                _lastResponse = _streamReader.ReadLine();

                // Only the first greeting line was read above, so further 220 lines, including
                // "220-" continuation lines, are consumed here until the actual reply to USER
                // appears.
                while (_lastResponse.StartsWith("220"))
                {
                    _lastResponse = _streamReader.ReadLine();
                }

                //response of 331 if it's asking for password, response of 230 if you're in like the comcast.net sites
                if (_lastResponse.Substring(0, 3) == "331")
                {
                    WriteToStream(String.Concat("PASS ", _password));
                    _lastResponse = _streamReader.ReadLine();
                }

                //230 if the user has logged on but 220 if you presented a password but the user didn't need it?
                if (!ValidateResponse(_lastResponse, 230) && !ValidateResponse(_lastResponse, 220))
                {
                    throw new SdkException(SdkExceptionCodes.FtpInvalidPassword, Resource.InvalidPassword);
                }
            }
            catch (Exception)
            {
                Disconnect();
                throw;
            }

            // Only reached after a successful login, so Connected never reports true for a
            // half-open session.
            _connectionOpen = true;
        }

        #endregion
        #region "Read/Write Permission Methods"

        /// <summary>
        /// Sends the PERM command and accepts only a 212 reply of at least seven characters. Read
        /// access is signalled by the character at index 5. For the reply "212 xrw", index 5 is
        /// 'r', so the result is true, while a reply such as "212 rw" is too short and throws.
        /// </summary>
        public bool GetReadPermissionEnabled()
        {
            if (_connectionOpen == false)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            try
            {
                // With AutoReconnect on, this may transparently log in again before PERM is sent.
                EnsureConnected();

                WriteToStream("PERM");
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 212) || _lastResponse.Length < 7)
                {
                    throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
                }
                else if (_lastResponse[5] == 'r')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        /// <summary>
        /// Same PERM exchange as GetReadPermissionEnabled, but here write access is signalled by
        /// index 6. For "212 xrw", index 6 is 'w', giving true.
        /// </summary>
        public bool GetWritePermissionEnabled()
        {
            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            try
            {
                EnsureConnected();

                WriteToStream("PERM");
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 212) || _lastResponse.Length < 7)
                {
                    throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
                }
                else if (_lastResponse[6] == 'w')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        #endregion
        #region "File Methods"

        /// <summary>
        /// Downloads files paired by index. The loop runs over localFilenames.Count, so
        /// remoteFilenames needs at least as many entries. TYPE and PORT are sent only once, and
        /// the single listener they set up serves every RETR in the loop.
        /// </summary>
        public void GetFileArrayFromSystem(ArrayList localFilenames, ArrayList remoteFilenames)
        {
            if (localFilenames == null)
            {
                throw new ArgumentNullException("localFilenames");
            }

            if (remoteFilenames == null)
            {
                throw new ArgumentNullException("remoteFilenames");
            }

            if (_connectionOpen == false)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            // Null marks that no completion reply has been read yet for this batch.
            _lastResponse = null;

            try
            {
                EnsureConnected();

                SetMode();

                TcpListener conn = MakeListener();
                if (conn == null)
                {
                    throw new SdkException(SdkExceptionCodes.FtpOpenFailed, Resource.FileTransferError);
                }

                try
                {
                    for (int i = 0; i < localFilenames.Count; i++)
                    {
                        WriteToStream(String.Concat("RETR ", remoteFilenames[i]));
                        _lastResponse = _streamReader.ReadLine();
                        // 125 and 150 are the FTP replies saying the data connection is open or
                        // about to open. Anything else ends the whole batch with an exception, and
                        // files already written stay on disk.
                        if (!ValidateResponse(_lastResponse, 125, 150))
                        {
                            // A reply starting with "550 Permission" gets the read-permission
                            // message. Any other failure reports the remote name.
                            if (_lastResponse.StartsWith("550 Permission"))
                            {
                                throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.InsufficientReadPermissions);
                            }
                            else
                            {
                                throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, (string)remoteFilenames[i]);
                            }
                        }

                        // FileMode.Create truncates an existing local file. It is opened only
                        // after RETR was accepted, so a rejected entry never touches its local
                        // file.
                        using (FileStream fi = new FileStream((String)localFilenames[i], FileMode.Create, FileAccess.ReadWrite, FileShare.Read, 1024, false))
                        {
                            byte[] bytes = new byte[1024];
                            int len = 0;

                            // AcceptConnection also returns the completion reply if it arrived
                            // before the server connected. Otherwise the out value is null and the
                            // reply is read after the copy.
                            Socket data = AcceptConnection(conn, out _lastResponse);

                            try
                            {
                                // Data is copied in 1024-byte chunks until Receive returns 0,
                                // which happens when the server closes the data connection at the
                                // end of the file. Writing the final zero-length chunk adds
                                // nothing to the file.
                                len = data.Receive(bytes, 0, 1024, SocketFlags.None);
                                fi.Write(bytes, 0, len);

                                while (len > 0)
                                {
                                    len = data.Receive(bytes, 0, 1024, SocketFlags.None);
                                    fi.Write(bytes, 0, len);
                                }
                            }
                            finally
                            {
                                // Runs even if a write fails, so each accepted data socket is shut
                                // down and closed before the next RETR.
                                data.Shutdown(SocketShutdown.Both);
                                data.Close();
                            }
                        }
                        // Reads the transfer's completion reply only when AcceptConnection did not
                        // already capture it, so exactly one reply is consumed per file.
                        if (_lastResponse == null)
                        {
                            _lastResponse = _streamReader.ReadLine();
                        }
                    }
                }
                finally
                {
                    // Stops the shared listener on both success and failure, so its local port is
                    // released.
                    conn.Stop();
                }

                if (_lastResponse == null)
                {
                    _lastResponse = _streamReader.ReadLine();
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        /// <summary>
        /// Null names become empty strings. The local file is created before the download starts.
        /// On any failure, the partial file is closed and deleted and the original exception is
        /// rethrown.
        /// </summary>
        public void GetFileFromSystem(string localFilename, string remoteFilename)
        {
            localFilename = localFilename ?? string.Empty;
            remoteFilename = remoteFilename ?? string.Empty;

            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            FileStream targetStream = null;
            try
            {
                targetStream = new FileStream(localFilename, FileMode.Create, FileAccess.Write, FileShare.Read, 1024, false);

                ReadFileFromSystem(targetStream, remoteFilename);
            }
            catch
            {
                if (targetStream != null)
                {
                    targetStream.Close();
                    try
                    {
                        // A failed delete is ignored so that the download's exception, not the
                        // cleanup's, reaches the caller.
                        File.Delete(localFilename); // For cleanup
                    }
                    catch
                    {
                        // Ignored
                    }
                }
                throw;
            }
            finally
            {
                // When UsingDispose is used, it warns that there is a unused variable.  So let's do it.
                if (targetStream != null)
                {
                    targetStream.Dispose();
                }
            }
        }

        /// <summary>
        /// The connection check happens inside BeginReceiveFileFromSystem. Bytes are copied in
        /// 1024-byte chunks until the data stream reports end of stream. EndReceiveFileFromSystem
        /// always runs afterwards to read and check the completion reply.
        /// </summary>
        public void ReadFileFromSystem(Stream targetStream, string remoteFilename)
        {
            bool errorOccurred = false;
            try
            {
                // Disposing the stream here closes the data connection. End then closes the same
                // stream again, which has no further effect.
                using (NetworkStream networkStream = BeginReceiveFileFromSystem(remoteFilename))
                {
                    byte[] buffer = new byte[1024];

                    while (true)
                    {
                        int chunkSize = networkStream.Read(buffer, 0, buffer.Length);
                        if (chunkSize == 0)
                            break;
                        targetStream.Write(buffer, 0, chunkSize);
                    }
                }
            }
            catch (SdkException)
            {
                // Recorded so that the finally block knows whether to let an End failure surface.
                errorOccurred = true;
                throw;
            }
            catch (Exception ex)
            {
                errorOccurred = true;
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
            finally
            {
                try
                {
                    this.EndReceiveFileFromSystem();
                }
                catch
                {
                    // An End failure is reported only when the copy itself succeeded. After a copy
                    // error, the copy's exception wins.
                    if (!errorOccurred)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the connection and the local file before any network traffic. A missing file
        /// raises a plain FileNotFoundException that carries no file name and is not wrapped.
        /// </summary>
        public void SendFileToSystem(string localFilename, string remoteFilename)
        {
            localFilename = localFilename ?? "";
            remoteFilename = remoteFilename ?? "";

            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            if (!File.Exists(localFilename))
            {
                throw new FileNotFoundException();
            }

            using (FileStream fi = new FileStream(localFilename, FileMode.Open, FileAccess.Read, FileShare.Read, 1024, false))
            {
                SendFileToSystem(fi, remoteFilename);
            }
        }

        /// <summary>
        /// Copies the source stream to the server in 1024-byte chunks. The End call closes the data
        /// connection, which tells the server the upload is complete.
        /// </summary>
        public void SendFileToSystem(Stream sourceStream, string remoteFilename)
        {
            bool begun = false;
            try
            {
                using (NetworkStream networkStream = BeginSendFileToSystem(remoteFilename))
                {
                    // Set only once Begin has returned a stream. If Begin throws, End is skipped
                    // and any listener it stored stays in _tcpListener until the next Begin, End
                    // or Dispose stops it.
                    begun = true;
                    byte[] buffer = new byte[1024];

                    while (true)
                    {
                        int chunkSize = sourceStream.Read(buffer, 0, buffer.Length);
                        if (chunkSize == 0)
                            break;
                        networkStream.Write(buffer, 0, chunkSize);
                    }
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
            finally
            {
                if (begun)
                    this.EndSendFileToSystem();
            }
        }

        public NetworkStream BeginSendFileToSystem(Uri remoteFilename)
        {
            // The Uri is reduced by GetUriLocalPathForFtp to a path without its leading slash.
            return this.BeginSendFileToSystem(GetUriLocalPathForFtp(remoteFilename));
        }
        
        /// <summary>
        /// Starts an upload. It closes any leftover data stream and listener, sends NOOP if
        /// AutoReconnect is on, then TYPE, PORT and STOR, and expects 125 or 150. It returns the
        /// accepted data stream, which the caller fills and then finishes with EndSendFileToSystem.
        /// </summary>
        public NetworkStream BeginSendFileToSystem(string remoteFilename)
        {
            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, Resource.FileTransferError);
            }

            remoteFilename = remoteFilename ?? string.Empty;
            // Null tells EndSendFileToSystem that the completion reply still has to be read,
            // unless AcceptConnection captures it first.
            _lastResponse = null;

            // A stream left by an earlier Begin with no End is closed here, so only one data
            // stream exists per instance.
            if (_dataStream != null)
            {
                _dataStream.Close();
                _dataStream = null;
            }

            try
            {
                // Errors from stopping the old listener are ignored so that they cannot block a
                // new transfer.
                if (_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
            }
            catch (SocketException)
            {
                // Ignored
            }

            try
            {
                EnsureConnected();

                SetMode();

                _tcpListener = MakeListener();
                if (_tcpListener == null)
                {
                    throw new SdkException(SdkExceptionCodes.FtpOpenFailed, Resource.FileTransferError);
                }

                WriteToStream(String.Concat("STOR ", remoteFilename));
                _lastResponse = _streamReader.ReadLine();

                if (ValidateResponse(_lastResponse, 550))
                {
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileStoreFailed);
                }

                // Any reply other than 125 or 150 means the server will not open the data
                // connection, and it is reported as a store failure.
                if (!ValidateResponse(_lastResponse, 125, 150))
                {
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileStoreFailed);
                }

                Socket rawData = this.AcceptConnection(_tcpListener, out _lastResponse);
                // Only the upload socket gets a send timeout, so writes to a stalled server fail
                // after Timeout milliseconds.
                rawData.SendTimeout = _timeout;

                // ownsSocket is true, so closing the returned stream also closes the data socket.
                _dataStream = new NetworkStream(rawData, true);

                return _dataStream;
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        /// <summary>
        /// Closes the data stream, which is also the end-of-file signal, then expects completion
        /// code 226 or 250. If no transfer is pending, _lastResponse still holds the previous
        /// command's reply, so no line is read and that reply's code decides the result.
        /// </summary>
        public void EndSendFileToSystem()
        {
            try
            {
                if (_dataStream != null)
                {
                    // If the caller did not explicitly close the stream, implicitely close it.
                    _dataStream.Close();
                    _dataStream = null;
                }

                // After Dispose the reader is null. _lastResponse then stays null, fails
                // validation and raises FileStoreFailed.
                if ((_lastResponse == null) && (_streamReader != null))
                {
                    this._lastResponse = _streamReader.ReadLine();
                }

                // Both 226 and 250 indicate success.
                if (!ValidateResponse(_lastResponse, 226, 250))
                {
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileStoreFailed);
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
            finally
            {
                try
                {
                    // The listener is stopped whether validation passed or not, releasing its
                    // local port.
                    if (_tcpListener != null)
                    {
                        _tcpListener.Stop();
                        _tcpListener = null;
                    }
                }
                catch (SocketException)
                {
                    // Ignored
                }
            }
        }

        public NetworkStream BeginAppendFileOnSystem(Uri remoteFilename)
        {
            return this.BeginAppendFileOnSystem(GetUriLocalPathForFtp(remoteFilename));
        }
        
        /// <summary>
        /// Same sequence as BeginSendFileToSystem, but with APPE, which adds the data to the end of
        /// the remote file. No send timeout is set on this data socket.
        /// </summary>
        public NetworkStream BeginAppendFileOnSystem(string remoteFilename)
        {
            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            remoteFilename = remoteFilename ?? "";
            // Null again marks the completion reply as pending for EndSendFileToSystem, which also
            // finishes appends.
            _lastResponse = null;

            if (_dataStream != null)
            {
                _dataStream.Close();
                _dataStream = null;
            }

            try
            {
                if (_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
            }
            catch (SocketException)
            {
                // Ignored
            }

            try
            {
                EnsureConnected();

                SetMode();

                _tcpListener = MakeListener();
                if (_tcpListener == null)
                {
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileTransferError);
                }

                WriteToStream(String.Concat("APPE ", remoteFilename));
                _lastResponse = _streamReader.ReadLine();

                if (ValidateResponse(_lastResponse, 550))
                {
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileStoreFailed);
                }

                if (!ValidateResponse(_lastResponse, 125, 150))
                {
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileStoreFailed);
                }

                // AcceptConnection may already place the completion reply in _lastResponse.
                Socket rawData = this.AcceptConnection(_tcpListener, out _lastResponse);

                _dataStream = new NetworkStream(rawData, true);

                return _dataStream;
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        public NetworkStream BeginReceiveFileFromSystem(Uri remoteFilename)
        {
            return BeginReceiveFileFromSystem(GetUriLocalPathForFtp(remoteFilename));
        }

        /// <summary>
        /// Starts a download. It closes leftovers, then sends NOOP if needed, TYPE, PORT and RETR,
        /// and returns the accepted data stream. The caller reads that stream to its end and then
        /// calls EndReceiveFileFromSystem.
        /// </summary>
        public NetworkStream BeginReceiveFileFromSystem(string remoteFilename)
        {
            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            remoteFilename = remoteFilename ?? "";
            _lastResponse = null;

            if (_dataStream != null)
            {
                _dataStream.Close();
                _dataStream = null;
            }

            try
            {
                if (_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
            }
            catch (SocketException)
            {
                // Ignored
            }

            try
            {
                EnsureConnected();

                SetMode();

                _tcpListener = MakeListener();
                if (_tcpListener == null)
                {
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileTransferError);
                }

                WriteToStream(String.Concat("RETR ", remoteFilename));
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 125, 150))
                {
                    // Permission refusals get their own message. Other failures use the remote
                    // file name as the message.
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.InsufficientReadPermissions);
                    }
                    else
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, remoteFilename);
                    }
                }

                // If the completion reply arrives before the server connects, it is kept in
                // _lastResponse for EndReceiveFileFromSystem.
                Socket rawData = AcceptConnection(_tcpListener, out _lastResponse);
                _dataStream = new NetworkStream(rawData, true);

                return _dataStream;
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        /// <summary>
        /// Mirrors EndSendFileToSystem, including reusing an already captured reply, but reports a
        /// failed completion code as FileReadFailed.
        /// </summary>
        public void EndReceiveFileFromSystem()
        {
            try
            {
                if (_dataStream != null)
                {
                    // If the caller did not explicitly close the stream, implicitely close it.
                    _dataStream.Close();
                    _dataStream = null;
                }

                if ((_lastResponse == null) && (_streamReader != null))
                {
                    _lastResponse = _streamReader.ReadLine();
                }

                // Both 226 and 250 indicate success.
                if (!ValidateResponse(_lastResponse, 226, 250))
                {
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileReadFailed);
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
            finally
            {
                try
                {
                    if (_tcpListener != null)
                    {
                        _tcpListener.Stop();
                        _tcpListener = null;
                    }
                }
                catch (SocketException)
                {
                    // Ignored
                }
            }
        }

        /// <summary>
        /// Closes the sockets directly without sending QUIT to the server.
        /// </summary>
        public void Disconnect()
        {
            ((IDisposable)this).Dispose();
        }

        public void RemoveFile(Uri remoteFilename)
        {
            this.RemoveFile(GetUriLocalPathForFtp(remoteFilename));
        }

        /// <summary>
        /// Sends DELE. A reply starting with "550 Permission" is reported as missing write
        /// permission, and any other failure uses the remote name as the message.
        /// </summary>
        public void RemoveFile(string remoteFilename)
        {
            remoteFilename = remoteFilename ?? "";
            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            try
            {
                EnsureConnected();

                WriteToStream(String.Concat("DELE ", remoteFilename));
                _lastResponse = _streamReader.ReadLine();

                // Delete valid response codes are 250 "Requested file action okay" and 200 "Command effect completed, closing"
                if (!ValidateResponse(_lastResponse, 250, 200))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.InsufficientWritePermissions);
                    }
                    else
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, remoteFilename);
                    }
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        /// <summary>
        /// Returns one name per listing line except the last element after splitting on '\n'.
        /// Listing text ending in a newline yields a final empty element: "a\r\nb\r\n" splits into
        /// three elements, so two entries are produced. An empty listing splits into one element,
        /// and the method returns null rather than an empty array.
        /// </summary>
        public string[] GetFileList()
        {
            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            string[] files = null;

            try
            {
                EnsureConnected();

                string[] rawListing = this.GetRawFileList(null);

                // Needs at least two elements, that is, one real line plus the trailing piece.
                if ((rawListing.Length - 1) >= 1)
                {
                    files = new String[rawListing.Length - 1];

                    for (int i = 0; i < rawListing.Length - 1; i++)
                    {
                        FtpFile rawFileEntry = this.ParseRawFileEntry(rawListing[i]);
                        if (rawFileEntry != null)
                        {
                            files[i] = rawFileEntry.Name;
                        }
                        else
                        {
                            // Lines the parser rejects, such as short summary lines, become empty
                            // strings, so positions still match the listing lines.
                            files[i] = "";
                        }
                    }
                }
                return files;
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        public List<FtpFile> GetFileList(Uri uri)
        {
            return GetFileList(GetUriLocalPathForFtp(uri));
        }
        
        /// <summary>
        /// Like GetFileList() but returns FtpFile objects and omits rejected lines instead of
        /// padding them. It never returns null. A null or empty directory lists the server's
        /// current directory.
        /// </summary>
        public List<FtpFile> GetFileList(string directory)
        {
            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            List<FtpFile> files = new List<FtpFile>();

            try
            {
                EnsureConnected();

                string[] rawListing = this.GetRawFileList(directory);

                if ((rawListing.Length - 1) >= 1)
                {
                    for (int i = 0; i < rawListing.Length - 1; i++)
                    {
                        var rawFileEntry = this.ParseRawFileEntry(rawListing[i]);
                        if (rawFileEntry != null)
                        {
                            files.Add(rawFileEntry);
                        }
                    }
                }
                return files;
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        private static string GetUriLocalPathForFtp(Uri uri)
        {
            if ((uri == null) || uri.LocalPath == null)
            {
                return string.Empty;
            }
            
            string returnValue = uri.LocalPath;
            if (returnValue.StartsWith("/", StringComparison.Ordinal))
            {
                returnValue = returnValue.Substring(1);
            }

            if (returnValue.Length > 2 && returnValue.EndsWith("/"))
            {
                returnValue = returnValue.Substring(0, returnValue.Length - 1);
            }

            return returnValue;
        }
        #endregion
        #region "File Methods - Rename"

        /// <summary>
        /// Renames with RNFR, which must answer 350, followed by RNTO, which must answer 250. If
        /// RNFR is refused, RNTO is never sent.
        /// </summary>
        public void RenameFile(string remoteFilename, string newRemoteFilename)
        {
            remoteFilename = remoteFilename ?? "";
            newRemoteFilename = newRemoteFilename ?? "";

            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            try
            {
                EnsureConnected();

                WriteToStream(String.Concat("RNFR ", remoteFilename));
                _lastResponse = _streamReader.ReadLine();

                if (!ValidateResponse(_lastResponse, 350))
                {
                    // 502 is the FTP "command not implemented" reply, which is reported as
                    // FirmwareNotSupported.
                    if (_lastResponse.StartsWith("502"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FirmwareNotSupported);
                    }
                    else if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.InsufficientReadPermissions);
                    }

                    // Any other RNFR failure reports the source name.
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, remoteFilename);
                }

                WriteToStream(String.Concat("RNTO ", newRemoteFilename));
                _lastResponse = _streamReader.ReadLine();

                if (!ValidateResponse(_lastResponse, 250))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.InsufficientWritePermissions);
                    }

                    // A 553 reply to RNTO is reported as FileAlreadyExists.
                    if (_lastResponse.StartsWith("553"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileAlreadyExists);
                    }

                    // Any other RNTO failure reports the target name.
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, newRemoteFilename);
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }
        #endregion
        #region "Directory Methods"

        public void CreateDirectory(Uri remotePath)
        {
            this.CreateDirectory(GetUriLocalPathForFtp(remotePath));
        }

        /// <summary>
        /// Sends MKD and accepts 250, 200 or 257 as success. 550 Permission and 502 get specific
        /// messages, and any other failure raises an exception with an empty message rather than
        /// the path.
        /// </summary>
        public void CreateDirectory(string remotePath)
        {
            remotePath = remotePath ?? "";

            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            try
            {
                EnsureConnected();

                WriteToStream(String.Concat("MKD ", remotePath));
                _lastResponse = _streamReader.ReadLine();

                // MKDIR - Successful Response Codes: 250 = "Requested file action okay, completed"; 200 = "Command effect completed, closing"; 257 = "<pathname> created"
                if (!ValidateResponse(_lastResponse, 250, 200) && !ValidateResponse(_lastResponse, 257))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.InsufficientWritePermissions);
                    }

                    if (_lastResponse.StartsWith("502"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FirmwareNotSupported);
                    }

                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, string.Empty);
                }

            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        /// <summary>
        /// Sends RMD with the same accepted codes and error mapping as RemoveFile, plus
        /// FirmwareNotSupported for a 502 reply.
        /// </summary>
        public void RemoveDirectory(string remotePath)
        {
            remotePath = remotePath ?? string.Empty;

            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            try
            {
                EnsureConnected();

                WriteToStream(String.Concat("RMD ", remotePath));
                _lastResponse = _streamReader.ReadLine();

                // Delete valid response codes are 250 "Requested file action okay" and 200 "Command effect completed, closing"
                if (!ValidateResponse(_lastResponse, 250, 200))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.InsufficientWritePermissions);
                    }

                    if (_lastResponse.StartsWith("502"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FirmwareNotSupported);
                    }

                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, remotePath);
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }
        #endregion
        #region "Directory Methods - Rename"

        /// <summary>
        /// Uses the same RNFR/RNTO exchange and error mapping as RenameFile, so it works on
        /// whatever path the server accepts, directories included.
        /// </summary>
        public void RenameDirectory(string remotePath, string newRemotePath)
        {
            remotePath = remotePath ?? "";
            newRemotePath = newRemotePath ?? "";

            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            try
            {
                EnsureConnected();

                WriteToStream(String.Concat("RNFR ", remotePath));
                _lastResponse = _streamReader.ReadLine();

                if (!ValidateResponse(_lastResponse, 350))
                {
                    if (_lastResponse.StartsWith("502"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FirmwareNotSupported);
                    }
                    else if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.InsufficientReadPermissions);
                    }

                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, remotePath);
                }

                WriteToStream(String.Concat("RNTO ", newRemotePath));
                _lastResponse = _streamReader.ReadLine();

                if (!ValidateResponse(_lastResponse, 250))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.InsufficientWritePermissions);
                    }
                    else if (_lastResponse.StartsWith("553"))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileAlreadyExists);
                    }
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, newRemotePath);
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }
        #endregion
        #region "FTP Command Methods"

        /// <summary>
        /// Sends the raw command line and reads exactly one reply. It returns true only for a 200
        /// reply of at least seven characters, with result set to null. Otherwise it returns false
        /// with the reply in result. For example, "200 OK" is six characters long, so it returns
        /// false and result is "200 OK".
        /// </summary>
        public bool SendCustomCommand(string cmd, out string result)
        {
            if (!_connectionOpen)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
            }

            try
            {
                EnsureConnected();

                WriteToStream(cmd);
                _lastResponse = _streamReader.ReadLine();
                if (!ValidateResponse(_lastResponse, 200) || _lastResponse.Length < 7)
                {
                    result = _lastResponse;
                    return false;
                }
                else
                {
                    result = null;
                    return true;
                }
            }
            catch (SdkException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty, ex);
            }
        }

        #endregion
        #region "Helper Classes and Functions"

        /// <summary>
        /// Lines of 39 characters or fewer, counted with their trailing '\r', are rejected. A line
        /// starting with a digit is read with fixed columns: "&lt;DIR&gt;" at 24–28, the size at
        /// 29–37, and the name from column 39 onward. A 40-character line ending in '\r' therefore
        /// gives an empty name. Every other line goes to UnixListParser.
        /// </summary>
        private FtpFile ParseRawFileEntry(string fileLine)
        {
            if (fileLine.Length <= 39)
            {
                return null;
            }

            if ((fileLine[0] >= '0') && (fileLine[0] <= '9'))
            {
                string tmpLine = fileLine.TrimEnd('\r');

                string filename = tmpLine.Remove(0, 39);
                bool isDirectory = (tmpLine.Substring(24, 5) == "<DIR>");
                // The size column may have leading spaces. ParseSizeString allows surrounding
                // whitespace, so a value such as "      342" parses as 342.
                string size = tmpLine.Substring(29, 9);
                int fileSize = 0;
                if (!isDirectory)
                {
                    fileSize = ParseSizeString(size);
                }
                return new FtpFile(filename, fileSize, isDirectory);
            }
            else
            {
                UnixListParser listLine = new UnixListParser(fileLine);
                return new FtpFile(listLine.Filename, listLine.Size, listLine.IsDirectory);
            }
        }

        /// <summary>
        /// Parses one ls-style listing line. It tries the regular expression first and falls back
        /// to fixed offsets in OldParse when that yields no file name.
        /// </summary>
        internal class UnixListParser
        {
            /// <summary>
            /// Matches a type character, nine permission characters, then the link count, owner,
            /// group, size, a three-letter month, the day, and a time or year, with the remainder
            /// as the name. For "-rwxrw-r--    1 root     root           342 Dec 13 09:55
            /// autosave.job", the size is 342 and the name is "autosave.job". Permission letters
            /// outside "-rwxs", such as 't', make the match fail and trigger the fallback.
            /// </summary>
            private static readonly Regex sRegex = new Regex(@"^[\-dbclps][\-rwxs]{9}\s+\d+\s+\w+\s+\w+\s+(?<size>\d+)\s+\w{3}\s+\d{1,2}\s+(?:\d{1,2}:\d{1,2}|\d{4})\s+(?<name>.+)$");

            public string Filename { get; private set; }
            public bool IsDirectory { get; private set; }
            public int Size { get; private set; }
            readonly private string mLine;

            public UnixListParser(string line)
            {
                // Trims only the trailing '\r' left by splitting on '\n'.
                this.mLine = line.TrimEnd('\r');
                Parse();
            }

            private void Parse()
            {
                try
                {
                    // Set before matching, so IsDirectory comes from the first character even if
                    // the regular expression fails.
                    this.IsDirectory = this.mLine[0] == 'd';
                    Match m = sRegex.Match(this.mLine);
                    if (m.Success)
                    {
                        this.Filename = m.Groups["name"].Value;
                        if (!this.IsDirectory)
                        {
                            // Directories keep size 0. A size beyond Int32, such as 3000000000,
                            // also becomes 0 through ParseSizeString.
                            this.Size = ParseSizeString(m.Groups["size"].Value);
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Runs when the match failed or captured an empty name.
                if (string.IsNullOrEmpty(this.Filename))
                {
                    OldParse();
                }
            }

            /// <summary>
            /// Drops the 10-character mode field and the first remaining token (the link count),
            /// then reads the name from offset 36 and a 7-character size from offset 15 of what is
            /// left. Lines too short for these offsets make Substring throw. That exception is not
            /// caught in this class and reaches the listing method's handler.
            /// </summary>
            private void OldParse()
            {
                // Typical recent firmware returns like the following, or something similar like "7.5.3 (Zombie)" or "8.3.0.22044"
                // "9.0.0.13281" = "-rwxrw-r--    1 root     root           342 Dec 13 09:55 autosave.job"
                // "9.2.0.15018" = "-rwxrw-r--    1 root     root        476802 Jul  4 13:26 spreadsheet.jpg"

                this.IsDirectory = this.mLine[0] == 'd';

                string lineMinusHeader = this.mLine.Substring(10);

                // remove whitespace
                lineMinusHeader = lineMinusHeader.Trim();

                // remove the next string of digits (user description).
                int firstSpace = lineMinusHeader.IndexOf(' ');
                // When no space is found, IndexOf returns -1 and Substring(0) keeps the whole
                // text.
                lineMinusHeader = lineMinusHeader.Substring(firstSpace + 1);

                // fetch out the stuff up to the size
                string fileName = lineMinusHeader.Substring(36); // Pick up from the date.
                this.Filename = fileName.Trim();

                // extract the filesize from the remaining string
                if (!this.IsDirectory)
                {
                    string size = lineMinusHeader.Substring(15, 7);  // Pick up from just before the date until the day which has a space after it.
                    size = size.Trim();
                    this.Size = ParseSizeString(size);
                }
            }
        }

        /// <summary>
        /// Parses with the invariant culture. Empty, non-numeric or out-of-range text gives 0, so a
        /// size of 0 can also mean the size was unreadable.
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
        /// Runs one LIST transfer: TYPE, PORT, then LIST with or without a path, expecting 125 or
        /// 150. It buffers all data until the server closes the connection, then expects 226 or
        /// 250. The text is decoded with _encoding and split on '\n', so each element keeps its
        /// '\r', which the parsers trim. It does not call EnsureConnected, because both callers do
        /// so first.
        /// </summary>
        private string[] GetRawFileList(string directory)
        {
            string[] files = null;
            using (MemoryStream buffer = new MemoryStream(1024))
            {
                // Null marks that the completion reply has not been read yet.
                _lastResponse = null;

                SetMode();

                TcpListener conn = MakeListener();
                if (conn == null)
                {
                    throw new SdkException(SdkExceptionCodes.FtpOpenFailed, Resource.FileTransferError);
                }

                try
                {
                    // A null or empty directory sends LIST with no argument, which lists the
                    // server's current directory.
                    if (!string.IsNullOrEmpty(directory))
                    {
                        WriteToStream(String.Concat("LIST ", directory));
                    }
                    else
                    {
                        WriteToStream("LIST");
                    }

                    _lastResponse = _streamReader.ReadLine();

                    if (!ValidateResponse(_lastResponse, 125, 150))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, string.Empty);
                    }

                    byte[] bytes = new byte[1024];
                    int len = 0;

                    // The completion reply may come back here already if it arrived before the
                    // data connection.
                    Socket data = AcceptConnection(conn, out _lastResponse);

                    try
                    {
                        // Reads until Receive returns 0, which happens when the server closes the
                        // data connection after the listing.
                        len = data.Receive(bytes, 0, 1024, SocketFlags.None);
                        buffer.Write(bytes, 0, len);

                        while (len > 0)
                        {
                            len = data.Receive(bytes, 0, 1024, SocketFlags.None);
                            buffer.Write(bytes, 0, len);
                        }
                    }
                    finally
                    {
                        data.Shutdown(SocketShutdown.Both);
                        data.Close();
                    }

                    byte[] bData = buffer.ToArray();
                    // The whole listing is decoded at once, so multibyte characters split across
                    // 1024-byte chunks still decode correctly.
                    files = _encoding.GetString(bData, 0, bData.Length).Split('\n');

                    // Reads the completion reply only when AcceptConnection did not already
                    // capture it.
                    if (_lastResponse == null)
                    {
                        _lastResponse = _streamReader.ReadLine();
                    }

                    if (!ValidateResponse(_lastResponse, 226, 250))
                    {
                        throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileReadFailed);
                    }
                }
                finally
                {
                    conn.Stop();
                }
            }
            return files;
        }

        /// <summary>
        /// Returns the text after the last '/', so "a/b/c.txt" gives "c.txt". A name without '/' is
        /// returned unchanged.
        /// </summary>
        private string RemovePath(string remoteFilename)
        {
            int index = remoteFilename.LastIndexOf('/');
            if (index >= 0)
            {
                remoteFilename = remoteFilename.Substring(index + 1);
            }

            return remoteFilename;
        }
        #endregion
        #region "private methods"

        /// <summary>
        /// Appends CRLF, which FTP requires after every command, encodes the line with _encoding
        /// and writes it straight to the control stream, bypassing the reader.
        /// </summary>
        private void WriteToStream(string command)
        {
            byte[] bytes = _encoding.GetBytes(command + "\r\n");
            _networkStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Does nothing unless AutoReconnect is set. Otherwise it sends NOOP and treats 200, or 500
        /// (the server is still answering), as a live link. A 421 reply, any other code, or a null
        /// line from a closed connection raises an SdkException, which is caught below and leads to
        /// a fresh login. Other IOExceptions, such as read timeouts, propagate to the caller.
        /// </summary>
        private void EnsureConnected()
        {
            if (!_autoReconnect)
            {
                return;
            }

            try
            {
                WriteToStream("NOOP");
                _lastResponse = _streamReader.ReadLine();
                // 421 is the FTP reply for a service that is closing the control connection.
                if (ValidateResponse(_lastResponse, 421))
                {
                    throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
                }
                else if (!ValidateResponse(_lastResponse, 200) && !ValidateResponse(_lastResponse, 500))
                {
                    throw new SdkException(SdkExceptionCodes.FtpOpenFailed, string.Empty);
                }
            }
            catch (IOException ex)
            {
                // Only a connection abort or reset reported as the inner SocketException triggers
                // a reconnect. Any other IOException is rethrown below.
                SocketException socketException = ex.InnerException as SocketException;
                if (socketException != null)
                {
                    // I noticed that when you pull the network cable, the remote side will forcibly close the connection.  Reestablish connection
                    if (socketException.ErrorCode == (int)SocketError.ConnectionAborted || socketException.ErrorCode == (int)SocketError.ConnectionReset)
                    {
                        // _connectionOpen is still true here, so InternalConnect first
                        // disconnects. If the new login fails, its exception leaves this method
                        // and the instance stays closed.
                        InternalConnect(_ipAddress, _username, _plainPassword, _port);
                        return;
                    }
                }
                throw;
            }
            catch (SdkException)
            {
                // The same reconnect path, used for a bad or missing NOOP reply.
                InternalConnect(_ipAddress, _username, _plainPassword, _port);
            }
        }

        /// <summary>
        /// Sends the TYPE command for _mode and stores the reply in _lastResponse. Every transfer
        /// and listing begins with this exchange before PORT.
        /// </summary>
        private bool SetMode()
        {
            switch (_mode)
            {
                case (TransferMode.Ascii):
                    WriteToStream("TYPE A");
                    _lastResponse = _streamReader.ReadLine();
                    return ValidateResponse(_lastResponse, 200);

                case (TransferMode.Binary):
                    WriteToStream("TYPE I");
                    _lastResponse = _streamReader.ReadLine();
                    return ValidateResponse(_lastResponse, 200);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Opens a listener on the control socket's local address with port 0, so the OS picks a
        /// free port, and announces it with PORT. The address's dots become commas, and the port is
        /// split into its high and low bytes. Port 50123, for example, gives p1 = 195 and p2 = 203,
        /// because 195 × 256 + 203 = 50123. It returns null when the server does not answer 200.
        /// </summary>
        private TcpListener MakeListener()
        {
            TcpListener listener = new TcpListener(((IPEndPoint) _tcpClient.LocalEndPoint).Address, 0);
            listener.Start();

            IPEndPoint listening = (IPEndPoint) listener.LocalEndpoint;
            // Works well as long as the FTP client has a valid IPv4 address.
            string ipaddress = listening.Address.ToString().Replace(".", ",");
            int port = listening.Port;
            int p1 = (port & 0xFF00) >> 8;
            int p2 = (port & 0xFF);

            string cmd = "PORT " + ipaddress + "," + p1.ToString(CultureInfo.InvariantCulture) + "," + p2.ToString(CultureInfo.InvariantCulture);
            try
            {
                WriteToStream(cmd);

                _lastResponse = _streamReader.ReadLine();
            }
            catch
            {
                // Stops the listener if sending PORT or reading the reply fails, so its port is
                // not left open.
                listener.Stop();
                throw;
            }
            if (!ValidateResponse(_lastResponse, 200))
            {
                // The listener is stopped here, and the null return makes every caller throw
                // FileTransferError.
                listener.Stop();
                listener = null;
            }

            return listener;
        }

        /// <summary>
        /// Waits up to a fixed 30 seconds, independent of Timeout, for either the server's inbound
        /// data connection or a control reply. A control reply that arrives first must be 226 and
        /// is returned through response, so the caller does not read it again. It throws when no
        /// connection is pending at the end.
        /// </summary>
        private Socket AcceptConnection(TcpListener conn, out string response)
        {
            int timelimit = 30000; // 30 seconds
            int start = Environment.TickCount;
            // Stays null when the data connection arrives first, which tells callers the
            // completion reply still has to be read.
            response = null;
            ArrayList connections = new ArrayList();

            connections.Add(conn.Server);
            connections.Add(_tcpClient);
            // Select takes microseconds, so 30000 × 1000 is 30 seconds. On return, the list holds
            // only the sockets that became readable.
            Socket.Select(connections, null, null, timelimit * 1000);

            if (connections.Contains(_tcpClient) == true)
            {
                // We received status command prior to connection being astablished.   Process status. 
                response = _streamReader.ReadLine();
                // Only 226 is accepted as an early reply. Anything else, such as an error sent
                // before connecting, aborts the transfer.
                if (!ValidateResponse(response, 226))
                {
                    throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileTransferError);
                }

                // Now we have to wait for connection for the duration of the timeout - time 
                // to process the code.  Note, I think this may create a subtlle condition
                // where if the status message arrives late in the timeout and the connections
                // happens to coincide, an exception for a connection timeout may not occur.  In
                // practice, it is unlikely to matter.
                if (connections.Contains(conn.Server) == false)
                {
                    // Subtracts the elapsed time from the limit. If the reply came after 12000 ms,
                    // the poll waits at most 18000 ms more. A result outside 0 to 30000 skips the
                    // poll.
                    timelimit -= Environment.TickCount - start;
                    if (timelimit > 0 && timelimit < 30000)
                    {
                        conn.Server.Poll(timelimit * 1000, SelectMode.SelectRead);
                    }
                }
            }

            // Pending checks without blocking whether the server has connected, so a listener with
            // no connection ends in an exception rather than a blocking Accept.
            if (!conn.Pending())
            {
                throw new SdkException(SdkExceptionCodes.FtpFileTransferFailed, Resource.FileTransferError);
            }
            else
            {
                return conn.AcceptSocket();
            }
        }

        /// <summary>
        /// Compares the first three characters of the reply with the code, so "226 Transfer
        /// complete" matches 226, and so does a "226-" continuation line. A null reply gives false,
        /// and a reply shorter than three characters makes Substring throw.
        /// </summary>
        private bool ValidateResponse(string resp, int val1)
        {
            bool result = false;
            if (resp != null)
            {
                resp = resp.Substring(0, 3);
                result = resp == val1.ToString(CultureInfo.InvariantCulture);
            }
            return result;
        }

        /// <summary>
        /// Same comparison as the single-code overload, true if the reply matches either code.
        /// </summary>
        private bool ValidateResponse(string resp, int val1, int val2)
        {
            bool result = false;
            if (resp != null)
            {
                resp = resp.Substring(0, 3);
                result = resp == val1.ToString(CultureInfo.InvariantCulture) || resp == val2.ToString(CultureInfo.InvariantCulture);
            }
            return result;
        }
        #endregion
    }
}
