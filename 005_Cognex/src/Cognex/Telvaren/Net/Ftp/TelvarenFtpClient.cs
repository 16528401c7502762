using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Common;
using Cognex.InSight.FirmwareUpdate.Internal;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Net.Ftp
{
    using Strings = Cognex.Telvaren.Common.Strings;
    /// <summary>
    /// FTP client used to transfer and manage files on a remote device.
    /// </summary>
    public class TelvarenFtpClient : IDisposable
    {
        // True if we are currently connected 
        private bool _connectionOpen = false;

        // The connection IP 
        private IPAddress _ipAddress;

        // Our tcp clientsocket
        private Socket _tcpClient;

        // Our network stream
        private NetworkStream _networkStream;

        // The read stream
        private StreamReader _streamReader;

        // Our encoding to send and receive strings
        private readonly Encoding _encoding;

        // Our last response
        private string _lastResponse = null;

        // The tcp listener for file transfers
        private DataChannel _tcpListener = null;

        // The datastream for file transfers
        private NetworkStream _dataStream = null;

        // Flag for auto reconnecting on re-connect request
        private bool _autoReconnect = false;

        // New as of Firmware Release 3.00
        // Option which enables PasswordEncrytption, user name password passed by
        // FTP LOGIN command is encrypted by a call system.
        private Boolean mUsePasswordEncryption = false;

        private enum TransferMode
        {
            Ascii,
            Binary
        }
        private TransferMode _mode = TransferMode.Binary;

        // The FTP port
        private int _port = 21;
        private int _timeout;

        /// <summary>
        /// Milliseconds that a send or receive on the control connection, and the wait for a data
        /// connection, may take; 0 (the default) leaves the control connection without a limit and
        /// the data connection with 30 seconds.
        /// </summary>
        public int Timeout
        {
            get { return _timeout; }
            set
            {
                _timeout = value;
                if (_tcpClient != null)
                {
                    _tcpClient.ReceiveTimeout = value;
                    _tcpClient.SendTimeout = value;
                }
            }
        }

        // The User name
        private string _username = "";

        // The User password
        private string _password = "";

        // The welcome string that we get from the device
        private string _welcomeBanner = string.Empty;

        #region Constructor/Destructor

        /// <summary>
        /// With no encoding given, the platform default is used for both commands and replies.
        /// </summary>
        public TelvarenFtpClient() : this(Encoding.Default)
        {
        }

        public TelvarenFtpClient(Encoding encoding)
        {
            _encoding = encoding;
        }

        /// <summary>
        /// Disconnect also runs through here. Fields are cleared and the flag reset even when a
        /// close throws, so connect can be called again afterward.
        /// </summary>
        void IDisposable.Dispose()
        {
            try
            {
                // Close streamreader
                if (_streamReader != null)
                {
                    // The reader is closed first because it wraps the network stream, which in
                    // turn owns the control socket.
                    _streamReader.Close();
                }

                // Close Network stream
                if (_networkStream != null)
                {
                    _networkStream.Close();
                }

                // Close TCP client
                if (_tcpClient != null)
                {
                    _tcpClient.Close();
                }

                // Close TCP listener
                if (_tcpListener != null)
                {
                    // A listener left over from an unfinished transfer is stopped too.
                    _tcpListener.Stop();
                }

                // Close the network stream
                if (_networkStream != null)
                {
                    _networkStream.Close();
                }
            }
            catch (Exception ex)
            {
                // Swallow up any errors
                TelvarenTrace.TraceError("TelvarenFtpClient.Disconnect: " + ex);
            }

            _streamReader = null;
            _networkStream = null;
            _tcpClient = null;
            _tcpListener = null;
            _networkStream = null;
            _connectionOpen = false;

            // Suppress the Finalize call.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Conatins whether this Ftp connection is currently connected to an Ftp server.
        /// </summary>
        public bool Connected
        {
            get
            {
                return _connectionOpen;
            }
        }

        /// <summary>
        /// Gets the Username of the user logged into this ftp connection
        /// </summary>
        public string Username
        {
            get
            {
                return _username;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
        }

        /// <summary>
        /// Gets the remote IPAddress 
        /// </summary>
        public IPAddress RemoteIPAddress
        {
            get
            {
                return _ipAddress;
            }
        }

        /// <summary>
        /// Gets the Remote IPAddress string
        /// </summary>
        public string RemoteIPAddressString
        {
            get
            {
                // Throws before the first connect, when no address has been set.
                return _ipAddress.ToString();
            }
        }

        /// <summary>
        /// Gets the Port number for the Ftp connection.
        /// </summary>
        public int Port
        {
            get
            {
                return _port;
            }
        }

        /// <summary>
        /// The encoding used by this Ftp connection to send and receive string data.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                return _encoding;
            }
        }

        /// <summary>
        /// Gets the initial welcome string received upon connecting to the device.
        /// </summary>
        public string WelcomeBanner
        {
            get
            {
                return _welcomeBanner;
            }
        }

        /// <summary>
        /// Gets the Last response string from the device
        /// </summary>
        public string LastResponse
        {
            get
            {
                if (_lastResponse != null)
                {
                    return _lastResponse;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Gets whether there is a transfer in progress.
        /// </summary>
        public bool TransferInProgress
        {
            get
            {
                // A data stream exists only between a Begin call and its End call.
                return (_dataStream != null);
            }
        }

        /// <summary>
        /// Gets whether the connection attempts to reconnect automatically.
        /// </summary>
        public bool AutoReconnect
        {
            get
            {
                return _autoReconnect;
            }
        }

        #endregion

        #region Connect / Disconnect Functions

        /// <summary>
        /// Establishes a connection with the FTP server using the given parameters.
        /// </summary>
        /// <param name="address">The IP address of the device to connect to.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password to login with.</param>
        public void Connect(IPAddress address, string username, string password)
        {
            Connect(address, username, password, 21);
        }

        /// <summary>
        /// Establishes a connection with the FTP server using the given parameters.
        /// </summary>
        /// <param name="address">The IP address of the device to connect to.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password to login with.</param>
        /// <param name="port">The port number to connect to.</param>
        public void Connect(IPAddress address, string username, string password, int port)
        {
            connect(address, username, password, port);
        }

        /// <summary>
        /// Creates a connection with the FTP server using the given parameters.
        /// </summary>
        /// <param name="remoteEP">The IP address and port number to connect to.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password to login with.</param>
        public void Connect(IPEndPoint remoteEP, string username, string password)
        {
            connect(remoteEP.Address, username, password, remoteEP.Port);
        }

        /// <summary>
        /// Establishes a connection with the FTP server using the given parameters.
        /// </summary>
        /// <param name="hostname">The hostname or ipaddress to connect to.</param>
        /// <param name="username">The username to login with.</param>
        /// <param name="password">The password to login with.</param>
        /// <param name="port">The port to connect to.</param>
        public void Connect(string hostname, string username, string password, int port)
        {
            // Make our hostname not null if its null set to empty string :)
            hostname = (hostname == null) ? "" : hostname;

            // Lets try to resolve the hostname
            IPAddress localAddress = DnsResolve(hostname);

            connect(localAddress, username, password, port);
        }

        /// <summary>
        /// Establishes a connection to the server with the given parameters
        /// </summary>
        /// <param name="hostname">The hostname or ipaddress to connect to</param>
        /// <param name="username">The username to login with</param>
        /// <param name="password">The password to login with</param>
        /// <param name="port">The port to connect to</param>
        /// <param name="autoreconnect">Should the connection attempt to auto reconnect</param>
        public void Connect(string hostname, string username, string password, int port, bool autoreconnect)
        {
            _autoReconnect = autoreconnect;
            Connect(hostname, username, password, port);
        }

        /// <summary>
        /// Shared by all Connect overloads. Any failure after the socket opens disconnects again,
        /// and Connected only becomes true once login has succeeded.
        /// </summary>
        private void connect(IPAddress address, string username, string password, int port)
        {
            // Close previous connection
            if (_connectionOpen)
            {
                // Reusing the object for a new connection first releases the old control socket,
                // reader and listener.
                Disconnect();
            }

            //check incoming variables so we don't throw function
            if (address == null) throw new ArgumentNullException("address");
            
            // The password is transformed before it is stored, so _password and the Password
            // property hold the sent form, not the caller's text.
            if (UsePasswordEncryption == true)
            {
                //If the password encryption was enabled, encrypt the password
                password = Telephone.CallAndPrefix(password, Encoding);
            }
            
            // Set our variables 
            _ipAddress = address;
            _username = (username == null) ? "" : username;
            _password = (password == null) ? "" : password;
            _port = port;
            _welcomeBanner = string.Empty;

            try
            {
                // Set up our client
                try
                {
                    IPEndPoint remoteEP = new IPEndPoint(_ipAddress, _port);
                    _tcpClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // Only IPv4 stream sockets are created, matching DnsResolve, which returns
                    // only IPv4 addresses.
                    _tcpClient.ReceiveTimeout = _timeout;
                    _tcpClient.SendTimeout = _timeout;
                    _tcpClient.Connect(remoteEP);
                }
                catch (SocketException e)
                {
                    throw new TelvarenCommunicationException(Strings.FtpConnect, e); 
                }

                // Create network connection
                _networkStream = new NetworkStream(_tcpClient, true);

                // Create our reader encoding futureproof for fw 2.01++
                _streamReader = new StreamReader(_networkStream, _encoding);

                // Read our Welcome banner
                _lastResponse = _streamReader.ReadLine();

                // Check if we have a valid one
                if (string.IsNullOrEmpty(_lastResponse) || (_lastResponse.Substring(0, 3) != "220"))
                {
                    throw new TelvarenCommunicationException(Strings.FtpConnect);
                }

                // Set the welcome banner if there was one.
                if (_lastResponse.Length > 4)
                {
                    _welcomeBanner = _lastResponse.Substring(4);
                }

                // Validate login
                WriteToStream("USER " + _username);
                _lastResponse = _streamReader.ReadLine();

                // It appears that the newer firmware versions send 220 in 
                // response to the "USER" command, so we need to ignore that
                // response.
                while (_lastResponse.StartsWith("220"))
                {
                    _lastResponse = _streamReader.ReadLine();
                }

                // Check if we need to send password 
                if (_lastResponse.Substring(0, 3) == "331")
                {           
                    // Log in for password
                    WriteToStream("PASS " + _password);
                    _lastResponse = _streamReader.ReadLine();
                }

                // We have a logged in or authorized response
                if (!ValidateResponse(_lastResponse, 230) && !ValidateResponse(_lastResponse, 220))
                {
                    throw new TelvarenInvalidLogonException(Strings.InvalidPassword);
                }
            }
            catch (Exception)
            {
                Disconnect();
                throw;
            }

            //if we are here, the connection was successful
            _connectionOpen = true;
        }

        #endregion

        #region Public FTP Functions

        /// <summary>
        /// Gets whether read permissions are enabled for the logged in user.
        /// </summary>
        /// <returns>True if user has read permissions, false otherwise.</returns>
        public bool GetReadPermissionEnabled()
        {
            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            try
            {
                EnsureConnected();
                WriteToStream("PERM");
                _lastResponse = _streamReader.ReadLine();

                // Was there any response
                if (!ValidateResponse(_lastResponse, 212) || _lastResponse.Length < 7)
                {
                    throw new TelvarenCommunicationException();
                }

                // This is dangerous becasue the char locations could change but this is a CF version
                if (_lastResponse[5] == 'r')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Gets whether write permissions are enabled for the logged in user.
        /// </summary>
        /// <returns>True if user has write permissions, false otherwise.</returns>
        public bool GetWritePermissionEnabled()
        {
            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            try
            {
                EnsureConnected();
                WriteToStream("PERM");
                _lastResponse = _streamReader.ReadLine();

                // Was there any response
                if (!ValidateResponse(_lastResponse, 212) || _lastResponse.Length < 7)
                {
                    throw new TelvarenCommunicationException();
                }

                // This is dangerous becasue the char locations could change but this is a CF version
                if (_lastResponse[6] == 'w')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Gets a file from the FTP directory and saves it locally. This is the opposite of
        /// the SendFileToSystem.
        /// </summary>
        /// <param name="localFilenames">An array list of local drive files.</param>
        /// <param name="remoteFilenames">An array list of remote files.</param>
        public void GetFileArrayFromSystem(ArrayList localFilenames, ArrayList remoteFilenames)
        {

            // Are we connected
            if (localFilenames == null) throw new ArgumentNullException("localFilenames");
            if (remoteFilenames == null) throw new ArgumentNullException("remoteFilenames");
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            // Reset our last response so we can tell if data remaining in streamreader
            _lastResponse = null;

            // A single PORT listener serves every file in the batch.
            try
            {
                // Check that we are still connected
                EnsureConnected();

                // Sent data type command i.e. ascii or binary
                SetMode();

                // Create our listener on a dynamic port for receiving data
                DataChannel listener = MakeListener();
                if (listener == null)
                {
                    throw new TelvarenCommunicationException(Strings.FileTransferError);
                }

                // Wrap exception thrpm block to call stop on listener connection
                try
                {
                    for (int index = 0; index < localFilenames.Count; index++)
                    {
                        // A passive data connection serves one transfer, so each further file
                        // asks the server for a new one.
                        if (index > 0 && listener.Passive != null)
                        {
                            listener.Stop();
                            DataChannel next = MakeListener();
                            if (next == null)
                            {
                                throw new TelvarenCommunicationException(Strings.FileTransferError);
                            }
                            listener = next;
                        }

                        // Ok we are good to go, so lets download our file
                        WriteToStream("RETR " + remoteFilenames[index]);
                        // This reads the reply to RETR. Each RETR needs a new data connection,
                        // accepted from the same listener.
                        _lastResponse = _streamReader.ReadLine();

                        // Do we have good data
                        if (!ValidateResponse(_lastResponse, 125, 150))
                        {
                            if (_lastResponse.StartsWith("550 Permission"))
                            {
                                throw new TelvarenFileOperationFailedException(Strings.InsufficientReadPermissions);
                            }
                            else
                            {
                                throw new TelvarenFileNotFoundException((string)remoteFilenames[index]);
                            }
                        }

                        // Open the stream to the local file we will store our file in
                        using (FileStream writer = new FileStream((string)localFilenames[index],
                            FileMode.Create, FileAccess.ReadWrite, FileShare.Read, 1024, false)) // Bug fix 7648
                        {
                            // Now lets get the file. Setup our buffer
                            byte[] buffer = new byte[1024];
                            int bytesRead = 0;
                            // The completion reply, if already read during the accept, is stored
                            // in _lastResponse.
                            Socket tcpClient = AcceptConnection(listener, out _lastResponse);

                            try
                            {
                                // The binary reader cuts off our connection so we need to do our own reads
                                bytesRead = tcpClient.Receive(buffer, 0, 1024, 0);

                                // Write the first set out int our streams
                                writer.Write(buffer, 0, bytesRead);

                                // While we still have data to read read and write to our file
                                while (bytesRead > 0)
                                {
                                    bytesRead = tcpClient.Receive(buffer, 0, 1024, 0);
                                    writer.Write(buffer, 0, bytesRead);
                                }
                            }
                            finally
                            {
                                // Lets shutdown the read and write
                                tcpClient.Shutdown(SocketShutdown.Both);
                                tcpClient.Close();
                            }
                        }

                        // This file's completion reply, unless the accept already read it: left
                        // unread, it would be taken for the reply to the next RETR.
                        if (_lastResponse == null)
                        {
                            _lastResponse = _streamReader.ReadLine();
                        }
                    }
                }
                finally
                {
                    // Close the tcp listener
                    listener.Stop();
                }

                // Did we get any data
                if (_lastResponse == null)
                {
                    _lastResponse = _streamReader.ReadLine();
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Recieves a file from the remote Cognex device. If there are errors opening or writing 
        /// to the local file, the file will be deleted. This is the opposite of SendFileToSystem.
        /// </summary>
        /// <param name="localFilename">The path and name to save the remote file as.</param>
        /// <param name="remoteFilename">The path and name of the file on the remote device to retrieve.</param>
        /// <exception cref="FileLoadException">Thrown if the local file cannot be opened. (File already exists, Invalid name, etc.)</exception>
        public void GetFileFromSystem(string localFilename, string remoteFilename)
        {
            // Make sure that filenames are not null.
            localFilename = localFilename == null ? "" : localFilename;
            remoteFilename = remoteFilename == null ? "" : remoteFilename;

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }


            // Kept outside the try so the catch can close and delete a partly written file.
            FileStream writer = null;
            try
            {
                // Open the stream to the local file we will store our file in
                writer = new FileStream(localFilename,
                    FileMode.Create, FileAccess.Write, FileShare.Read, 1024, false); // Bug fix 7648

                ReadFileFromSystem(writer, remoteFilename);
            }
            catch
            {
                // If there are exceptions while writing data to the local file, delete this file.
                if (writer != null)
                {
                    writer.Close();
                    try
                    {
                        File.Delete(localFilename);
                    }
                    catch
                    {
                    }
                }

                throw;
            }
            finally
            {
                if (writer != null) ((IDisposable)writer).Dispose();
            }
        }

        /// <summary>
        /// Recieves a file from the remote Cognex device and writes it to the given stream. 
        /// </summary>
        /// <param name="targetStream">The stream to which the remote file should be written.</param>
        /// <param name="remoteFilename">The path and name of the file on the remote device to retrieve.</param>
        public void ReadFileFromSystem(Stream targetStream, string remoteFilename)
        {
            // Records whether the transfer itself failed, so an error from the End call cannot
            // replace it.
            bool receiveError = false;
            try
            {
                // Disposing the download stream closes the data connection before the completion
                // reply is read.
                using (Stream downloadStream = BeginReceiveFileFromSystem(remoteFilename))
                {
                    // Now lets get the file. Setup our buffer
                    byte[] buffer = new byte[1024];

                    while (true)
                    {
                        int bytesRead = downloadStream.Read(buffer, 0, 1024);
                        if (bytesRead == 0)
                        {
                            break;
                        }
                        targetStream.Write(buffer, 0, bytesRead);
                    }
                }
            }
            catch (TelvarenException)
            {
                receiveError = true;
                throw;
            }
            catch (Exception e)
            {
                receiveError = true;
                throw new TelvarenCommunicationException(e);
            }
            finally
            {
                // If a communication/file error occurs, we may still need to respond to the 
                // fileserver.  Don't cover up the original error, however.
                try
                {
                    // The End call always runs to stop the listener and read the server's
                    // completion reply. Its own error is raised only when the transfer succeeded.
                    EndReceiveFileFromSystem();
                }
                catch
                {
                    if (!receiveError)
                        throw;
                }
            }
        }

        /// <summary>
        /// Sends a file to the remote FTP directory on the device
        /// </summary>
        /// <param name="localFilename">The local file complete path</param>
        /// <param name="remoteFilename">The remote file complete path</param>
        public void SendFileToSystem(string localFilename, string remoteFilename)
        {
            // Make sure that filenames are not null.
            localFilename = localFilename == null ? "" : localFilename;
            remoteFilename = remoteFilename == null ? "" : remoteFilename;

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            // Check that the file exists
            if (!File.Exists(localFilename))
            {
                throw new FileNotFoundException();
            }

            // Open the source file and get our data up on the box
            using (FileStream reader = new FileStream(localFilename, FileMode.Open, FileAccess.Read, FileShare.Read, 1024, false))
            {
                SendFileToSystem(reader, remoteFilename);
            }
        }

        /// <summary>
        /// Sends the contents of the souce stream to a remote file on the devic.
        /// </summary>
        /// <param name="sourceStream">A stream containing the data to be written to the device.</param>
        /// <param name="remoteFilename">The remote file complete path</param>
        public void SendFileToSystem(Stream sourceStream, string remoteFilename)
        {
            // The End call in the finally block runs only once Begin has returned; a failed Begin
            // leaves no reply to read, and its listener is stopped by the next Begin.
            bool begun = false;
            try
            {
                // Disposing the upload stream closes the data connection. That close is what marks
                // end-of-file for the server before the completion reply is read.
                using (NetworkStream uploadStream = BeginSendFileToSystem(remoteFilename))
                {
                    begun = true;
                    // Now lets put the file up there. Setup our buffer
                    byte[] buffer = new byte[1024];

                    while (true)
                    {
                        // Read our data.
                        int bytesRead = sourceStream.Read(buffer, 0, 1024);
                        if (bytesRead == 0)
                        {
                            break;
                        }

                        // Write our data.
                        uploadStream.Write(buffer, 0, bytesRead);
                    }
                }
            }
            catch (TelvarenException)
            {
                // If a fileserver error occurred, don't cover up the message with an
                // error TelvarenCommunicationError.
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
            finally
            {
                // Done once Begin has returned, even if a communication/file error occurs after it.
                if (begun)
                    EndSendFileToSystem();
            }
        }

        /// <summary>
        /// Begins the process of uploading a file to the device.  This is useful for
        /// clients who do not support a stream object.  Use the stream object to read
        /// and write the file, and call EndSendFileToSystem after you have finished writing
        /// the data to the device.  DO NOT WRITE MORE BYTES THAN THE NEW FILE LENGTH.
        /// </summary>
        /// <param name="remoteFilename">The remote file complete path</param>
        /// <returns>Stream to which file data should be written.  When finished, this stream should be
        /// closed and EndSendFileToSystem should be called.</returns>
        public NetworkStream BeginSendFileToSystem(string remoteFilename)
        {

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            // Make sure that filenames are not null.
            remoteFilename = remoteFilename == null ? "" : remoteFilename;

            // Reset our last response so we can tell if data remaining in streamreader
            _lastResponse = null;

            // Reset our port write
            if (_dataStream != null)
            {
                _dataStream.Close();
                _dataStream = null;
            }

            // Reset our port listener
            try
            {
                if (_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
            }
            catch (SocketException)
            { }

            try
            {
                // Lets make sure we are still connected
                EnsureConnected();

                SetMode();

                _tcpListener = MakeListener();
                if (_tcpListener == null)
                {
                    throw new TelvarenCommunicationException(Strings.FileTransferError);
                }

                // Lets initiate the STOR cmd and see the response
                WriteToStream("STOR " + remoteFilename);
                _lastResponse = _streamReader.ReadLine();

                // Did we get an error response
                if (ValidateResponse(_lastResponse, 550))
                {
                    throw new TelvarenFileOperationFailedException(Strings.FileStoreFailed);
                }

                // Could not get data channel
                if (!ValidateResponse(_lastResponse, 125, 150))
                {
                    throw new TelvarenFileOperationFailedException(Strings.FileStoreFailed);
                }

                // Good response so lets open our resources.
                // Connect to our port and put things on the network
                Socket tcpClient = AcceptConnection(_tcpListener, out _lastResponse);
                // The returned stream owns the data socket. The End call closes it if the caller
                // has not.
                _dataStream = new NetworkStream(tcpClient, true);

                // Give the stream back to the client so that they can do their write
                return _dataStream;
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Ends an upload process started with BeginSendFileToSystem.
        /// </summary>
        public void EndSendFileToSystem()
        {
            try
            {
                // Close our write stream
                if (_dataStream != null)
                {
                    _dataStream.Close();
                    _dataStream = null;
                }


                // Get the xfer complete response
                if ((_lastResponse == null) && (_streamReader != null))
                {
                    _lastResponse = _streamReader.ReadLine();
                }

                // Make sure the file transfer completed successfully
                if (!ValidateResponse(_lastResponse, 226, 250))
                {
                    throw new TelvarenFileOperationFailedException(Strings.FileStoreFailed);
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
            finally
            {
                // Stop our connection listener
                try
                {
                    if (_tcpListener != null)
                    {
                        _tcpListener.Stop();
                        _tcpListener = null;
                    }
                }
                catch (SocketException)
                { }
            }
        }

        /// <summary>
        /// Appends to a selected file. If the file does not exist, this function will fail.
        /// </summary>
        /// <param name="remoteFilename">The remote file complete path</param>
        /// <returns>Stream to which file data should be written.</returns>
        public NetworkStream BeginAppendFileOnSystem(string remoteFilename)
        {
            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            // Make sure that filenames are not null.
            remoteFilename = remoteFilename == null ? "" : remoteFilename;

            // Reset our last response so we can tell if data remaining in streamreader
            _lastResponse = null;

            // Reset our port write
            if (_dataStream != null)
            {
                _dataStream.Close();
                _dataStream = null;
            }

            // Reset our port listener
            try
            {
                if (_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
            }
            catch (SocketException)
            { }

            try
            {
                // Lets make sure we are still connected
                EnsureConnected();

                SetMode();

                _tcpListener = MakeListener();
                if (_tcpListener == null)
                {
                    throw new TelvarenCommunicationException(Strings.FileTransferError);
                }

                // Lets initiate the APPE cmd and see the response
                WriteToStream("APPE " + remoteFilename);
                _lastResponse = _streamReader.ReadLine();

                // Did we get an error response
                if (ValidateResponse(_lastResponse, 550))
                {
                    throw new TelvarenFileOperationFailedException(Strings.FileStoreFailed);
                }

                // Could not get data channel
                if (!ValidateResponse(_lastResponse, 125, 150))
                {
                    throw new TelvarenFileOperationFailedException(Strings.FileStoreFailed);
                }

                // Good response so lets open our resources.
                // Connect to our port and put things on the network
                Socket tcpClient = AcceptConnection(_tcpListener, out _lastResponse);
                _dataStream = new NetworkStream(tcpClient, true);

                // Give the stream back to the client so that they can do their write
                return _dataStream;
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Begins the process of downloading a file from the device.  Read the file
        /// data from the returned stream and call EndReceiveFileFromSystem after you
        /// have finished reading.
        /// </summary>
        /// <param name="remoteFilename">The remote file complete path</param>
        /// <returns>Stream from which file data should be read.  When finished, this stream should be
        /// closed and EndReceiveFileFromSystem should be called.</returns>
        public NetworkStream BeginReceiveFileFromSystem(string remoteFilename)
        {
            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            // Make sure that filenames are not null.
            remoteFilename = remoteFilename == null ? "" : remoteFilename;

            // Reset our last response so we can tell if data remaining in streamreader
            _lastResponse = null;

            // Reset our port write
            if (_dataStream != null)
            {
                _dataStream.Close();
                _dataStream = null;
            }

            // Reset our port listener
            try
            {
                if (_tcpListener != null)
                {
                    _tcpListener.Stop();
                    _tcpListener = null;
                }
            }
            catch (SocketException)
            { }

            try
            {
                // Lets make sure we are still connected
                EnsureConnected();

                // Sent data type command i.e. ascii or binary
                SetMode();

                // Create our listener on a dynamic port for receiving data
                _tcpListener = MakeListener();
                if (_tcpListener == null)
                {
                    throw new TelvarenCommunicationException(Strings.FileTransferError);
                }

                // Ok we are good to go, so lets download our file
                WriteToStream("RETR " + remoteFilename);
                _lastResponse = _streamReader.ReadLine();

                // Do we have good data
                if (!ValidateResponse(_lastResponse, 125, 150))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.InsufficientReadPermissions);
                    }
                    else
                    {
                        throw new TelvarenFileNotFoundException(remoteFilename);
                    }
                }

                // Accept the data connection
                Socket tcpClient = AcceptConnection(_tcpListener, out _lastResponse);
                _dataStream = new NetworkStream(tcpClient, true);

                // Give the stream back to the client so that they can do their read
                return _dataStream;
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Ends the reading of a file from the system.
        /// </summary>
        public void EndReceiveFileFromSystem()
        {
            try
            {
                // Close our read stream
                if (_dataStream != null)
                {
                    _dataStream.Close();
                    _dataStream = null;
                }

                if (_lastResponse == null && (_streamReader != null))
                {
                    _lastResponse = _streamReader.ReadLine();
                }

                // Make sure things worked
                if (!ValidateResponse(_lastResponse, 226, 250))
                {
                    throw new TelvarenFileOperationFailedException(Strings.FileReadFailed);
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
            finally
            {
                // Stop our connection listener
                try
                {
                    if (_tcpListener != null)
                    {
                        _tcpListener.Stop();
                        _tcpListener = null;
                    }
                }
                catch (SocketException)
                { }
            }
        }

        /// <summary>
        /// Disconnects the ftp connection to the remote server.
        /// </summary>
        public void Disconnect()
        {

            ((IDisposable)this).Dispose();
        }

        /// <summary>
        /// Removes a file from the remote device
        /// </summary>
        /// <param name="remoteFilename">The remote file complete path</param>
        public void RemoveFile(string remoteFilename)
        {
            // Make sure that filenames are not null.
            remoteFilename = remoteFilename == null ? "" : remoteFilename;

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            try
            {
                EnsureConnected();

                WriteToStream("DELE " + remoteFilename);
                _lastResponse = _streamReader.ReadLine();

                // Do we have good data
                if (!ValidateResponse(_lastResponse, 250, 200))
                {
                    // Insufficient write permissions
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
                    }
                    else
                    {
                        throw new TelvarenFileNotFoundException(remoteFilename);
                    }
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Gets a list of files in the current directory
        /// </summary>
        /// <returns>An array containing the file names or null if there are none</returns>
        public string[] GetFileList()
        {

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            // Define our return string and our filter replace
            string[] array = null;

            try
            {
                EnsureConnected();

                // Get the raw list
                string[] rawfile = GetRawFileList(null);

                // Check if we have anything to send
                if ((rawfile.Length - 1) >= 1)
                {
                    // Init our return array
                    array = new string[(rawfile.Length - 1)];

                    // Unparsable lines become "" instead of being skipped, so each index stays
                    // matched to its raw line.
                    for (int index = 0; index < (rawfile.Length - 1); index++)
                    {
                        // Get our FTP file and parse our file name
                        TelvarenFile fileObj = ParseRawFileEntry(rawfile[index]);
                        if (fileObj != null)
                        {
                            array[index] = fileObj.Name;
                        }
                        else
                        {
                            array[index] = "";
                        }
                    }
                }

                // Return our array
                return array;
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Gets the directory listing of the specified directory
        /// </summary>
        /// <param name="directory">The directory to list (Use null for current directory)</param>
        /// <returns>List containing the directory entries</returns>
        public List<TelvarenFile> GetFileList(string directory)
        {
            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            // Define our return string and our filter replace
            List<TelvarenFile> fileList = new List<TelvarenFile>();

            try
            {
                EnsureConnected();

                // Get the raw list
                string[] rawfile = GetRawFileList(directory);

                // Check if we have anything to send
                if ((rawfile.Length - 1) >= 1)
                {
                    // Unlike the string[] overload, unparsable lines are skipped and an empty
                    // listing yields an empty list, never null.
                    for (int index = 0; index < (rawfile.Length - 1); index++)
                    {
                        // Get our FTP file and parse our file name
                        TelvarenFile fileObj = ParseRawFileEntry(rawfile[index]);
                        if (fileObj != null)
                        { 
                            fileList.Add(fileObj);
                        }
                    }
                }

                // Return our array
                return fileList;
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Renames the specified file on the device.
        /// </summary>
        /// <param name="remoteFilename">The file to rename.</param>
        /// <param name="newRemoteFilename">The new file name to use.</param>
        public void RenameFile(string remoteFilename, string newRemoteFilename)
        {
            // Make sure that filenames are not null.
            remoteFilename = remoteFilename == null ? "" : remoteFilename;
            newRemoteFilename = newRemoteFilename == null ? "" : newRemoteFilename;

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            try
            {
                EnsureConnected();

                // Do the renaming    
                WriteToStream("RNFR " + remoteFilename);
                _lastResponse = _streamReader.ReadLine();

                // Do we have good data
                if (!ValidateResponse(_lastResponse, 350))
                {
                    if (_lastResponse.StartsWith("502"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.FirmwareNotSupported);
                    }
                    else if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.InsufficientReadPermissions);
                    }
                    else
                    {
                        throw new TelvarenFileNotFoundException(remoteFilename);
                    }
                }

                WriteToStream("RNTO " + newRemoteFilename);
                _lastResponse = _streamReader.ReadLine();

                if (!ValidateResponse(_lastResponse, 250))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
                    }
                    else if (_lastResponse.StartsWith("553"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.FileAlreadyExists);
                    }
                    else
                    {
                        throw new TelvarenFileNotFoundException(newRemoteFilename);
                    }
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Creates the specified directory on the device.
        /// </summary>
        /// <param name="remotePath">The directory to create.</param>
        public void CreateDirectory(string remotePath)
        {

            // Make sure that filenames are not null.
            remotePath = remotePath == null ? "" : remotePath;

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            try
            {
                EnsureConnected();

                WriteToStream("MKD " + remotePath);
                _lastResponse = _streamReader.ReadLine();

                // Do we have good data - Windows CE returns 257 for MKD while WinNT returns 250.
                if (!ValidateResponse(_lastResponse, 250, 200) && !ValidateResponse(_lastResponse, 257))
                {
                    // Insufficient write permissions
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
                    }
                    else if (_lastResponse.StartsWith("502"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.FirmwareNotSupported);
                    }
                    else
                    {
                        throw new TelvarenFileOperationFailedException();
                    }
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Deletes the specified directory on the device.
        /// </summary>
        /// <param name="remotePath">The directory to delete.</param>
        public void RemoveDirectory(string remotePath)
        {

            // Make sure that filenames are not null.
            remotePath = remotePath == null ? "" : remotePath;

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            try
            {
                EnsureConnected();

                WriteToStream("RMD " + remotePath);
                _lastResponse = _streamReader.ReadLine();

                // Do we have good data
                if (!ValidateResponse(_lastResponse, 250, 200))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
                    }
                    else if (_lastResponse.StartsWith("502"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.FirmwareNotSupported);
                    }
                    else
                    {
                        throw new TelvarenFileNotFoundException(remotePath);
                    }
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Renames the specified directory on the device.
        /// </summary>
        /// <param name="remotePath">The path of the directory to rename.</param>
        /// <param name="newRemotePath">The path to use in renaming the directory.</param>
        public void RenameDirectory(string remotePath, string newRemotePath)
        {
            // Make sure that filenames are not null.
            remotePath = remotePath == null ? "" : remotePath;
            newRemotePath = newRemotePath == null ? "" : newRemotePath;

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            try
            {
                EnsureConnected();

                // Do the renaming
                WriteToStream("RNFR " + remotePath);
                _lastResponse = _streamReader.ReadLine();

                // Do we have good data
                if (!ValidateResponse(_lastResponse, 350))
                {
                    if (_lastResponse.StartsWith("502"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.FirmwareNotSupported);
                    }
                    else if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.InsufficientReadPermissions);
                    }
                    else
                    {
                        throw new TelvarenFileNotFoundException(remotePath);
                    }
                }

                WriteToStream("RNTO " + newRemotePath);
                _lastResponse = _streamReader.ReadLine();

                if (!ValidateResponse(_lastResponse, 250))
                {
                    if (_lastResponse.StartsWith("550 Permission"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
                    }
                    else if (_lastResponse.StartsWith("553"))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.FileAlreadyExists);
                    }
                    else
                    {
                        throw new TelvarenFileNotFoundException(newRemotePath);
                    }
                }
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        /// <summary>
        /// Sends a custom FTP command to the device. This function is used so that firmware command can be
        /// used without requring a new version of the Telvaren API.
        /// </summary>
        /// <param name="cmd">The firmware command to be sent.</param>
        /// <param name="result">The result of the custom command. If the functions returns true, this 
        /// string will be null, otherwise it will contain the result.</param>
        /// <returns>True if the command succeeded, false otherwise.</returns>
        public bool SendCustomCommand(string cmd, out string result)
        {

            // Are we connected
            if (!_connectionOpen)
            {
                throw new TelvarenNotConnectedException();
            }

            try
            {
                EnsureConnected();

                // Send the command
                WriteToStream(cmd);
                _lastResponse = _streamReader.ReadLine();

                // Do we have good data
                if (!ValidateResponse(_lastResponse, 200) || _lastResponse.Length < 7)
                {
                    result = _lastResponse;
                    return false;
                }

                result = null;
                return true;
            }
            catch (TelvarenException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TelvarenCommunicationException(e);
            }
        }

        #endregion

        #region Static Methods

        internal static IPAddress DnsResolve(string hostName)
        {
            // Are we looking for a valid hostname
            if ((hostName == null) || (hostName.Length == 0))
            {
                throw new TelvarenCommunicationException(Strings.InvalidHostName);
            }

            // Lets check if we have an ip addreess thats passed in
            // Check our string input if its beginning char isnt a digit
            // thats a human we need to do a host resolution on
            if ((hostName[0] >= '0') && (hostName[0] <= '9') ||
                (hostName.IndexOf('.') >= 0))
            {
                try
                {
                    return IPAddress.Parse(hostName);
                }
                catch (FormatException) { }
            }

            // All else fails lets do a name resolution
            try
            {
                // Get our IPHost Entry
                IPHostEntry hostaddress = Dns.GetHostEntry(hostName);

                // Hostaddress is null we failed
                if (hostaddress == null)
                {
                    throw new TelvarenCommunicationException(Strings.InvalidHostName);
                }

                // Winsock doesnt resolve ipv6 addresses yet 
                foreach (IPAddress addr in hostaddress.AddressList)
                {
                    if (addr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        // Have to do some sort of artificial implict/explict converstion
                        return IPAddress.Parse(addr.ToString());
                    }
                }
                throw new TelvarenCommunicationException(Strings.InvalidHostName);
            }
            catch (SocketException e)
            {
                throw new TelvarenCommunicationException(Strings.InvalidHostName, e);
            }
        }

        #endregion

        #region Internal functions

        // Parses out a file item from the raw ftp listing
        private TelvarenFile ParseRawFileEntry(string fileLine)
        {
            // Only lines long enough to hold an entry are parsed
            if (fileLine.Length > 39)
            {
                #region Parse Windows
                // A leading digit marks a Windows/DOS style listing with fixed columns. Columns
                // 24-28 hold "<DIR>" for folders, 29-37 the size, and the name starts at column
                // 39. This is why lines must be longer than 39 characters.
                if ((fileLine[0] >= '0') && (fileLine[0] <= '9'))
                {
                    // Each line still carries the '\r' left over after splitting on '\n'. Without
                    // trimming it, the name would end in a carriage return.
                    string workingLine = fileLine.TrimEnd(new char[] { '\r' });
                    string name = workingLine.Remove(0, 39);

                    string fType = workingLine.Substring(24, 5);
                    bool isFolder = (fType == "<DIR>");
                    string sizeStr = workingLine.Substring(29, 9);
                    int size = 0;
                    if (!isFolder)
                    {
                        // Folders keep size 0. For files a size field that is not a plain number
                        // makes Convert throw, and the public callers wrap that as a communication
                        // exception.
                        size = Convert.ToInt32(sizeStr, CultureInfo.InvariantCulture);
                    }

                    return new TelvarenFile(name, size, isFolder);
                }
                #endregion

                #region Parse Unix
                else
                {
                    string workingLine = fileLine.TrimEnd(new char[] { '\r' });

                    // Unix style listing: a 'd' in the first permission character marks a folder.
                    bool isFolder = ((workingLine[0] == 'd') ? true : false);

                    // Remove our used 10 characters from the working string
                    workingLine = workingLine.Substring(10);

                    // Trim the left
                    workingLine = workingLine.Trim();

                    // Remove our links and ownership info
                    int firstSpace = workingLine.IndexOf(' ');
                    // The text up to the first space after trimming (the link count) is dropped.
                    // From there the layout is taken as fixed columns: size in 15-21, name from
                    // 36.
                    workingLine = workingLine.Substring(firstSpace + 1);

                    // Get our file name
                    string name = workingLine.Substring(36);
                    // Unlike the Windows branch, the name is trimmed, so leading and trailing
                    // spaces in a Unix name are lost.
                    name = name.Trim();

                    // Get our file size
                    string sizeStr = workingLine.Substring(15, 7);
                    sizeStr = sizeStr.Trim();

                    int size = 0;
                    if (!isFolder)
                    {
                        size = Convert.ToInt32(sizeStr, CultureInfo.InvariantCulture);
                    }

                    return new TelvarenFile(name, size, isFolder);
                }
                #endregion
            }

            // Short lines, including the empty line after the last '\n', are not entries and give
            // null.
            return null;
        }

        // Returns the raw ftp file list
        private string[] GetRawFileList(string directory)
        {

            string[] array = null;

            // Open up a memory stream to store our file stuff in
            using (MemoryStream stream = new MemoryStream(1024))
            {
                // Reset our last response so we can tell if data remaining in streamreader
                _lastResponse = null;

                // Sent data type command i.e. ascii or binary
                SetMode();

                // Create our listener on a dynamic port for receiving data
                DataChannel listener = MakeListener();
                if (listener == null)
                {
                    throw new TelvarenCommunicationException(Strings.FileTransferError);
                }

                // Wrap exception within block
                try
                {
                    // Ok we are good to go, so lets request the listing
                    // Check for our directory
                    if ((directory != null) && (directory.Length > 0) && (directory != "/"))
                    {
                        WriteToStream("LIST " + directory);
                    }
                    else
                    {
                        WriteToStream("LIST");
                    }
                    _lastResponse = _streamReader.ReadLine();

                    // Do we have good data
                    if (!ValidateResponse(_lastResponse, 125, 150))
                    {
                        throw new TelvarenFileOperationFailedException();
                    }

                    // Create our listener and begin to get data
                    byte[] buffer = new byte[1024];
                    int bytesRead = 0;
                    Socket tcpClient = AcceptConnection(listener, out _lastResponse);

                    // Wrap exception block to shut the accepted network connection    
                    try
                    {
                        // The binary reader cuts off our connection so we need to do our own reads
                        bytesRead = tcpClient.Receive(buffer, 0, 1024, 0);

                        // Write the first set out into our streams
                        stream.Write(buffer, 0, bytesRead);

                        // While we still have data to read read and write to our file
                        while (bytesRead > 0)
                        {
                            bytesRead = tcpClient.Receive(buffer, 0, 1024, 0);
                            stream.Write(buffer, 0, bytesRead);
                        }
                    }
                    finally
                    {
                        // Lets shutdown the read and write
                        tcpClient.Shutdown(SocketShutdown.Both);
                        tcpClient.Close();
                    }

                    // Otherwise send our list to array
                    byte[] returnVal = stream.ToArray();
                    // The whole listing is buffered before decoding, so multi-byte characters
                    // split across 1024-byte reads decode correctly.
                    string returnString = _encoding.GetString(returnVal, 0, returnVal.Length);
                    // The listing is split on '\n' only. Text ending in a newline produces an
                    // empty last element, which is why the list loops stop at Length - 1.
                    array = returnString.Split(new char[] { '\n' });

                    // Did we get any data
                    if (_lastResponse == null)
                    {
                        _lastResponse = _streamReader.ReadLine();
                    }

                    // Make sure things worked
                    if (!ValidateResponse(_lastResponse, 226, 250))
                    {
                        throw new TelvarenFileOperationFailedException(Strings.FileReadFailed);
                    }
                }
                finally
                {
                    // Close our tcp listener in case
                    listener.Stop();
                }
            }

            // Return our string
            return array;
        }

        // Removes the path from a remote path so that we are left with
        // just the remote filename
        private string RemovePath(string remoteFilename)
        {
            // Check for posix
            int posixIndex = remoteFilename.LastIndexOf('/');
            if (posixIndex >= 0)
            {
                remoteFilename = remoteFilename.Substring(posixIndex + 1);
            }

            // Give it back to them
            return remoteFilename;
        }

        // Function to write a command down to our network stream
        private void WriteToStream(string command)
        {
            // Every command ends in CRLF, as FTP requires, and is encoded with the same encoding
            // the reply reader uses.
            byte[] ftpWriteData = _encoding.GetBytes(command + "\r\n");
            _networkStream.Write(ftpWriteData, 0, ftpWriteData.Length);
        }

        // Makes sure that we are connected or reconnects if autoreconnect set to true
        private void EnsureConnected()
        {
            // With auto-reconnect off, nothing is checked here. A dead control connection then
            // surfaces as an exception from the command that follows.
            if (!_autoReconnect) return;

            try
            {
                // NOP is sent as a cheap probe. Both 200 and 500 count as alive, since even a
                // rejected command proves the control connection still answers.
                WriteToStream("NOP");
                _lastResponse = _streamReader.ReadLine();

                // Check that we got a response
                if (ValidateResponse(_lastResponse, 421))
                {
                    throw new TelvarenNotConnectedException();
                }
                // Otherwise we failed
                if ((!ValidateResponse(_lastResponse, 200)) && (!ValidateResponse(_lastResponse, 500)))
                {
                    throw new TelvarenCommunicationException();
                } 
            }
            catch (IOException e)
            {
                // Check if the inner exception is of socket exception since we are only netcf
                SocketException socketEx = e.InnerException as SocketException;
                if (socketEx != null)
                {
                    // Check for CF socket error codes
                    if (socketEx.ErrorCode == 10053 || socketEx.ErrorCode == 10054 ||
                        // Only in CF Framework 2.0
                        socketEx.ErrorCode == 10038)
                    {
                        // Reconnect
                        connect(_ipAddress, _username,
                            _password, _port);
                        return;
                    }
                }

                throw;
            }
            catch (TelvarenNotConnectedException)
            {
                // Reconnect
                connect(_ipAddress, _username,
                    _password, _port);
            }
        }

        // Sets the mode on our socket
        private bool SetMode()
        {
            // Every transfer sends TYPE first, so the mode is set again on each call and a
            // reconnect needs no extra state. A reply other than 200 only shows in the return
            // value.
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

            // Should not get to here
            return false;
        }

        /// <summary>
        /// True: data connections are passive (PASV, this side connects to the port the server
        /// opens), for clients behind a firewall or NAT; false (the default): active (PORT, the
        /// server connects back to a port this side listens on). Holds for every client.
        /// </summary>
        public static bool PassiveFTP { get; set; }

        // The data connection of one transfer: a listener the server connects to (PORT), or a
        // socket connected to the server's passive port (PASV).
        private sealed class DataChannel
        {
            public TcpListener Listener;
            public Socket Passive;

            public void Stop()
            {
                if (Listener != null)
                {
                    Listener.Stop();
                }
                if (Passive != null)
                {
                    Passive.Close();
                }
            }
        }

        //made into separate function to simplify testing
        private DataChannel MakeListener()
        {
            if (PassiveFTP)
            {
                return MakePassiveConnection();
            }


            // The listener binds to the local address of the control connection, so the address
            // sent in PORT is one the server already reaches. Port 0 lets the stack pick a free
            // ephemeral port, which is read back after Start.
            IPEndPoint localAddress = (IPEndPoint)_tcpClient.LocalEndPoint;
            TcpListener listener = new TcpListener(localAddress.Address, 0);
            listener.Start();

            IPEndPoint listenerAddress = (IPEndPoint)listener.LocalEndpoint;
            string address = listenerAddress.Address.ToString().Replace(".", ",");
            int port = listenerAddress.Port;
            int n1 = (port & 0xFF00) >> 8;
            int n2 = (port & 0x00FF);
            string sendCmd = "PORT " + address + "," + n1.ToString(CultureInfo.InvariantCulture) + "," + n2.ToString(CultureInfo.InvariantCulture);
            WriteToStream(sendCmd);
            _lastResponse = _streamReader.ReadLine();

            // Check that the port connect was successful
            if (!ValidateResponse(_lastResponse, 200))
            {
                listener.Stop();
                return null;
            }

            // All done
            return new DataChannel { Listener = listener };
        }

        // Sends PASV and connects to the address and port of the reply
        // "227 Entering Passive Mode (h1,h2,h3,h4,p1,p2)"; null if the server refuses.
        private DataChannel MakePassiveConnection()
        {
            WriteToStream("PASV");
            _lastResponse = _streamReader.ReadLine();
            if (!ValidateResponse(_lastResponse, 227))
            {
                return null;
            }

            int open = _lastResponse.IndexOf('(');
            int close = _lastResponse.IndexOf(')', open + 1);
            if (open < 0 || close < 0)
            {
                return null;
            }
            string[] numbers = _lastResponse.Substring(open + 1, close - open - 1).Split(',');
            if (numbers.Length != 6)
            {
                return null;
            }
            IPAddress address = IPAddress.Parse(string.Join(".", numbers, 0, 4).Replace(" ", ""));
            int port = (int.Parse(numbers[4], CultureInfo.InvariantCulture) << 8) | int.Parse(numbers[5], CultureInfo.InvariantCulture);

            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                socket.Connect(new IPEndPoint(address, port));
            }
            catch
            {
                socket.Close();
                throw;
            }
            return new DataChannel { Passive = socket };
        }

        // Accepts the incoming connection
        private Socket AcceptConnection(DataChannel channel, out string response)
        {
            // A passive connection is already made: the completion reply is read after the data.
            if (channel.Passive != null)
            {
                response = null;
                return channel.Passive;
            }

            TcpListener conn = channel.Listener;

            // Timeout is in milliseconds. Select and Poll take microseconds, hence the "* 1000"
            // below: 30000 ms becomes 30,000,000 µs.
            int timeout = _timeout > 0 ? _timeout : 30000; // 30 seconds unless Timeout is set
            // Need to use Environment Tick Count because of Select behavior 
            // (it doesn't remove from List if nothing to Accept or whatnot)
            int ts = Environment.TickCount;

            response = null;

            ArrayList sockets = new ArrayList();
            // Both the data listener and the control socket are watched. For a short file the
            // server can finish and send its completion reply before this side accepts the data
            // connection.
            sockets.Add(conn.Server);
            sockets.Add(_tcpClient);
            // Select strips from the list every socket that is not readable when it returns. So
            // after this call the list says which of the two sockets has something pending.
            Socket.Select(sockets, null, null, timeout * 1000);

            // A readable control socket means the server already sent a reply during the transfer.
            // That reply may only be 226 (transfer complete); anything else aborts. The reply goes
            // back through "response", so the matching End call or caller does not read it again.
            if (sockets.Contains(_tcpClient))
            {
                response = _streamReader.ReadLine();

                // The response should never be ended unless we got the last reponse from the server
                if (!ValidateResponse(response, 226))
                {
                    TelvarenTrace.TraceError(response);
                    throw new TelvarenCommunicationException(Strings.FileTransferError);
                }

                // The control reply came first, but the data connection is not yet pending. Wait
                // out whatever is left of the original 30 s for it instead of failing at once.
                if (!sockets.Contains(conn.Server))
                {
                    // Adjust the timeout, because the socket may get closed before FtpClient waits
                    // This means that it takes the server longer to do something
                    // It is not a failure, we just need to wait longer so we don't actually turn 
                    // around and retry again.
                    timeout -= Environment.TickCount - ts;
                    if (timeout > 0 && timeout < 30000)
                    {
                        conn.Server.Poll(timeout * 1000, SelectMode.SelectRead);
                    }
                }
            }

            // Anything pending?
            if (!conn.Pending())
            {
                throw new TelvarenCommunicationException(Strings.FileTransferError);
            }

            return conn.AcceptSocket();
        }

        // Check that a response was valid
        private bool ValidateResponse(string resp, int val1)
        {
            bool success = false;
            if (resp != null)
            {
                // Only the three-digit code is compared. A non-null response shorter than three
                // characters makes Substring throw. Callers wrap that as a communication
                // exception.
                resp = resp.Substring(0, 3);

                success = (resp == val1.ToString(CultureInfo.InvariantCulture)) ? true : false;
            }
            return success;
        }

        // Check that a response was valid
        private bool ValidateResponse(string resp, int val1, int val2)
        {
            bool success = false;
            if (resp != null)
            {
                // Same three-digit rule as the single-code overload. Returns true if either code
                // matches; null is always false.
                resp = resp.Substring(0, 3);

                success = ((resp == val1.ToString(CultureInfo.InvariantCulture)) || (resp == val2.ToString(CultureInfo.InvariantCulture))) ? true : false;
            }
            return success;
        }

        /// <summary>
        /// New as of 3.00 SoftwareRelease
        /// Gets an indication whether the option "Passserd Encryption for the FTP command
        /// LOGIN is enabled
        /// </summary>
        public Boolean UsePasswordEncryption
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

        #endregion
    }
}
