using System;
using System.Net;
using System.Text;
using Cognex.Telvaren.Net.Ftp;
using Cognex.Telvaren.Exceptions;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using TelvarenResources = Cognex.InSight.Resources.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Ftp
{
    #region Class SolmetorFtpClient

    /// <summary>
    /// The SolmetorFtpClient class provides the connection and file transfer with a Cognex 
    /// In-Sight vision sensor.
    /// </summary>
    /// <remarks><para>
    /// The SolmetorFtpClient allows file transfers using the FTP protocol to or from a Cognex 
    /// In-Sight vision sensor at run-time. Once the file transfer completes, the connection can be 
    /// closed. The SolmetorFtpClient is used to get or send specific spreadsheets, images or any type of
    /// file to or from the In-Sight vision sensor. If the spreadsheet is inside a job file
    /// (<see cref="SolmetorInSight.FileJobLoad2"/>), it will need to be 
    /// adjusted according to the new cells where data are placed (referenced cells).
    /// </para>
    /// <para>
    /// These spreadsheets or snapshots can then be processed offline. If a spreadsheet is 
    /// downloaded, the changes made to that spreadsheet can be sent back to the
    /// In-Sight vision sensor.
    /// </para>
    /// <para>
    /// If the file doesn't exist within the vision sensor, the FTP server returns an error. To avoid
    /// the problem, use the function <c>GetReadPermissionEnabled</c>.
    /// </para>
    /// <para>
    /// The vision sensor does not ignore the case of the filenames. To open a file on the sensor,
    /// use the exact case used to create the file.  Trying to manipulate a file as all lowercase
    /// when the file was created as a mix of upper and lower case will fail.
    /// </para>
    /// <para>
    /// To upload or download image, spreadsheet, and snapshot files, the folder permissions must
    /// be set correctly. You can set permissions using the folder permission tool inside the
    /// DataMan software.
    /// </para>
    /// When using <c>SolmetorFtpClient</c> it is highly recommended to use the class 
    /// <c>SolmetorInSight</c> to connect and disconnet. These methods contain a built-in
    /// mechanism that protects users against exceptions that can be thrown in case of errors.
    /// </remarks>
    /// <seealso cref="GetFileFromInSight"/>
    /// <seealso cref="SolmetorInSight.FilePut"/>
    /// <seealso cref="SolmetorInSight.FileGet"/>
    [Guid("16B49641-306D-453f-8B33-A4A35D6705FE")]
    public sealed class SolmetorFtpClient : IDisposable
    {
        #region private fields

        /// <summary>
        /// Every public member forwards to this client and turns its Telvaren exceptions into Solmetor
        /// exceptions, so callers of this class only need to catch the Solmetor types, plus the argument
        /// and local file exceptions raised directly here.
        /// </summary>
        private readonly TelvarenFtpClient mFtpClient;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <c>SolmetorFtpClient</c> class.
        /// </summary>
        public SolmetorFtpClient()
            : this(IspEncoding.GetEncoding())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <c>SolmetorFtpClient</c> class with a custom encoding.
        /// </summary>
        /// <param name="encoding">The encoding to use for communicating with the In-Sight vision sensor.</param>
        /// <remarks>
        /// This constructor should only be used if you want <c>SolmetorFtpClient</c> to use a particular
        /// <c>Encoding</c> object.
        /// </remarks>
        public SolmetorFtpClient(Encoding encoding)
        {
            // The license is checked before the inner client exists, so a failed check leaves no
            // connection object behind to dispose.
            SolmetorLicense.CheckLicense();
            mFtpClient = new TelvarenFtpClient(encoding);
        }

        /// <summary>
        /// Hidden from the editor and internal, so only library code builds clients through this
        /// path; the argument is never read.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorFtpClient(object obj)
            : this(obj, IspEncoding.GetEncoding())
        {
        }

        /// <summary>
        /// This path builds the inner client without calling SolmetorLicense.CheckLicense, unlike the
        /// public constructors.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorFtpClient(object obj, Encoding encoding)
        {
            // The encoding given here is used both on the wire and by IsValidFilename, so a name
            // that the encoding cannot carry is rejected before any transfer.
            mFtpClient = new TelvarenFtpClient(encoding);
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Explicit implementation, so callers reach it through Disconnect or a using block; both
        /// close the inner FTP client.
        /// </summary>
        void IDisposable.Dispose()
        {
            ((IDisposable)mFtpClient).Dispose();
            // The class is sealed and has no finalizer, so this call has no effect on
            // finalization.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether a connection with an In-Sight vision sensor is open.
        /// </summary>
        /// <remarks>
        /// This property returns true if the underlying FTP client
        /// is connected to an In-Sight vision sensor.
        /// </remarks>
        /// <seealso cref="Connect(string,string,string,int)"/>
        /// <seealso cref="Disconnect"/>
        public bool Connected
        {
            get
            {
                return mFtpClient.Connected;
            }
        }

        /// <summary>
        /// Gets the username for this connection.
        /// </summary>
        /// <value>The username for the connection.</value>
        public string Username
        {
            get
            {
                return mFtpClient.Username;
            }
        }

        /// <summary>
        /// Gets the password for this connection.
        /// </summary>
        /// <value>The password for the connection.</value>
        public string Password
        {
            get
            {
                return mFtpClient.Password;
            }
        }

        /// <summary>
        /// Indicates the IpAddress that the FTP Client is connected to.
        /// </summary>
        /// <value>The IpAddress that the FTP client is connected, or empty.</value>
        [ComVisible(false)]
        public IPAddress RemoteIPAddress
        {
            get
            {
                return mFtpClient.RemoteIPAddress;
            }
        }


        /// <summary>
        /// Indicates the string representation of the IpAddress that the FTP Client is connected to.
        /// </summary>
        /// <value>The string that represents the dot-decimal format of the ip, or empty.</value>
        public string RemoteIPAddressString
        {
            get
            {
                return mFtpClient.RemoteIPAddressString;
            }
        }

        /// <summary>
        /// Indicates the port to use on the In-Sight vision sensor.
        /// </summary>
        /// <value>The port to use on the In-Sight vision sensor.</value>
        /// <remarks>
        /// The vision sensors listen on port 21,255, while standard FTP servers listen on port 21.
        /// This property allows the developer to specify a non-default port for the FTP connection.
        /// </remarks>
        /// <seealso cref="Connect(string,string,string,int)"/>
        public int Port
        {
            get
            {
                return mFtpClient.Port;
            }
        }

        /// <summary>
        /// Gets the encoding used by the client for communicating with the In-Sight vision sensor.
        /// </summary>
        /// <value>The encoding used by the client for communicating with the In-Sight vision sensor.</value>
        [ComVisible(false)]
        public Encoding Encoding
        {
            get
            {
                return mFtpClient.Encoding;
            }
        }

        /// <summary>
        /// Gets the text string passed from In-Sight sensor on connection.
        /// </summary>
        /// <value>The server message of the day.</value>
        public string WelcomeBanner
        {
            get
            {
                return mFtpClient.WelcomeBanner;
            }
        }

        /// <summary>
        /// Gets the last response from the In-Sight sensor.
        /// </summary>
        /// <remarks>
        /// This property is useful when working with the FtpClient library library directly to
        /// see if the response from the last request has arrived.
        /// </remarks>
        public string LastResponse
        {
            get
            {
                return mFtpClient.LastResponse;
            }
        }

        /// <summary>
        /// Gets or sets the time in milliseconds to wait for a response.
        /// </summary>
        /// <value>The amount of time before this function times out.</value>
        /// <remarks>
        /// This timeout value is only applied to <see cref="SolmetorFtpClient"/>
        /// and <see cref="SolmetorInSight"/> methods for the most
        /// recent FTP requests.  Methods that rely on the socket connection
        /// maintained over the address and port specified when <see cref="SolmetorInSight"/>
        /// was first connected use the <see cref="SolmetorInSight.CommandTimeout"/> value.
        /// </remarks>
        public int Timeout
        {
            get
            {
                return mFtpClient.Timeout;
            }
            set
            {
                mFtpClient.Timeout = value;
            }
        }

        /// <summary>
        /// Controls whether the user password is encryption 
        /// for communication with the sensor.
        /// </summary>
        /// <remarks>
        /// Please check the availability of password protection in
        /// the user guide of your sensor family.
        /// </remarks>
        public bool UsePasswordEncryption
        {
            get
            {
                return mFtpClient.UsePasswordEncryption;
            }
            set
            {
                mFtpClient.UsePasswordEncryption = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Connects to the specified IP address using a username and password.
        /// </summary>
        /// <param name="address">The IP address of the In-Sight vision sensor.</param>
        /// <param name="username">The username of the account to log in on the In-Sight vision sensor.</param>
        /// <param name="password">The password of the account to log in on the In-Sight vision sensor.</param>
        /// <remarks>
        /// Use this method to connect to an In-Sight vision sensor. You can connect by using 
        /// the IP address of an In-Sight vision sensor or by using the DNS name of a vision
        /// sensor.
        /// <para>Inside the In-Sight vision sensor’s firmware, there is an FTP server. 
        /// To open a connection with the vision sensor, you need to specify the IP address 
        /// of the sensor and the port to which you will connect. Normally, on most FTP 
        /// servers, port 21 is used for communication. In the In-Sight vision sensor, 
        /// port 21255 is used for FTP communication. 
        /// </para>
        /// <para>
        /// This method provides semantics consistent with the PC DataMan 8000 API.
        /// </para>
        /// </remarks>
        [ComVisible(false)]
        public void Connect(IPAddress address, string username, string password)
        {
            // This overload always connects on port 21, even though the remarks describe port
            // 21255 for the sensor; callers who need another port use the overload that takes one.
            this.Connect(address, username, password, 21);
        }

        /// <summary>
        /// Connects to the specified IP address using a username and password.
        /// </summary>
        /// <param name="address">IP address of the In-Sight vision sensor.</param>
        /// <param name="username">The username of the account to log in on the In-Sight vision sensor.</param>
        /// <param name="password">The password of the account to log in on the In-Sight vision sensor.</param>
        /// <param name="port">The port to connect to.</param>
        /// <remarks>
        /// Use this method to connect to an In-Sight vision sensor. You can connect by using 
        /// the IP address of an In-Sight vision sensor or by using the DNS name of a vision
        /// sensor.
        /// <para>Inside the In-Sight vision sensor’s firmware, there is an FTP server. 
        /// To open a connection with the vision sensor, you need to specify the IP address 
        /// of the sensor and the port to which you will connect. Normally, on most FTP 
        /// servers, port 21 is used for communication. In the In-Sight vision sensor, 
        /// port 21255 is used for FTP communication. 
        /// </para>
        /// <para>
        /// This method provides semantics consistent with the PC DataMan 8000 API.
        /// </para>
        /// </remarks>
        [ComVisible(false)]
        public void Connect(IPAddress address, string username, string password, int port)
        {
            this.connect(address, username, password, port);
        }


        /// <summary>
        /// Connects to the specified IP address using a username and password.
        /// </summary>
        /// <param name="remoteEP">IP address and port of the In-Sight vision sensor.</param>
        /// <param name="username">The username of the account to log in on the In-Sight vision sensor.</param>
        /// <param name="password">The password of the account to log in on the In-Sight vision sensor.</param>
        /// <remarks>
        /// Use this method to connect to an In-Sight vision sensor. You can connect by using 
        /// the IP address of an In-Sight vision sensor or by using the DNS name of a vision
        /// sensor.
        /// <para>Inside the In-Sight vision sensor’s firmware, there is an FTP server. 
        /// To open a connection with the vision sensor, you need to specify the IP address 
        /// of the sensor and the port to which you will connect. Normally, on most FTP 
        /// servers, port 21 is used for communication. In the In-Sight vision sensor, 
        /// port 21255 is used for FTP communication. 
        /// </para>
        /// <para>
        /// This method provides semantics consistent with the PC DataMan 8000 API.
        /// </para>
        /// </remarks>
        [ComVisible(false)]
        public void Connect(IPEndPoint remoteEP, string username, string password)
        {
            // A null remoteEP fails here with a NullReferenceException before the null address
            // check in connect is reached.
            this.connect(remoteEP.Address, username, password, remoteEP.Port);
        }

        /// <summary>
        /// Connects to the specified hostname using a username and password.
        /// </summary>
        /// <param name="hostname">The DNS name of the In-Sight vision sensor.</param>
        /// <param name="username">The username of the account to log in on the In-Sight vision sensor.</param>
        /// <param name="password">The password of the account to log in on the In-Sight vision sensor.</param>
        /// <param name="port">The port to connect to.</param>
        /// <remarks>
        /// Use this method to connect to an In-Sight vision sensor. You can connect by using 
        /// the IP address of an In-Sight vision sensor or by using the DNS name of a vision
        /// sensor.
        /// <para>Inside the In-Sight vision sensor’s firmware, there is an FTP server. 
        /// To open a connection with the vision sensor, you need to specify the IP address 
        /// of the sensor and the port to which you will connect. Normally, on most FTP 
        /// servers, port 21 is used for communication. In the In-Sight vision sensor, 
        /// port 21255 is used for FTP communication. 
        /// </para>
        /// <para>
        /// This method provides semantics consistent with the PC DataMan 8000 API.
        /// </para>
        /// </remarks>
        public void Connect(string hostname, string username, string password, int port)
        {
            // A null hostname becomes an empty string, so the failure comes from the resolve step
            // rather than from a null argument.
            hostname = hostname ?? "";
            // If resolution gives null, connect reports a missing IP address instead of a DNS
            // error.
            IPAddress ip = SolmetorInSight.DnsResolve(hostname);
            this.connect(ip, username, password, port);
        }

        /// <summary>
        /// All Connect overloads end here, so the null check and the exception mapping are the same
        /// for each of them.
        /// </summary>
        private void connect(IPAddress address, string username, string password, int port)
        {
            if (address == null)
            {
                throw new SolmetorNetworkException(TelvarenResources.IPAddressNotSpecified);
            }

            try
            {
                mFtpClient.Connect(address, username, password, port);
            }
            catch (TelvarenInvalidLogonException)
            {
                // A rejected logon is reported as a wrong password and does not carry the inner
                // exception.
                throw new SolmetorInvalidLogonException(TelvarenResources.InvalidPassword, false);
            }
            catch (Exception ex)
            {
                // Any other failure, including a timeout or a refused socket, is wrapped as a
                // network error and keeps the original as its inner exception.
                throw new SolmetorNetworkException(TelvarenResources.FtpConnect, ex);
            }
        }

        /// <summary>
        /// Verifies if a transfer can occurs from the In-Sight vision sensor.
        /// </summary>
        /// <returns>True if the files can be read from the In-Sight vision sensor, false otherwise.</returns>
        public bool GetReadPermissionEnabled()
        {
            try
            {
                return mFtpClient.GetReadPermissionEnabled();
            }
            catch (TelvarenNotConnectedException)
            {
                // The not-connected case is mapped separately, so callers can tell a missing
                // session apart from a network fault.
                throw new SolmetorNotConnectedException();
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Verifies if a transfer can occurs to the In-Sight vision sensor.
        /// </summary>
        /// <returns>True if the files can be sent to the In-Sight vision sensor, false otherwise.</returns>
        public bool GetWritePermissionEnabled()
        {
            try
            {
                return mFtpClient.GetWritePermissionEnabled();
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }


        /// <summary>
        /// Gets multiple files from an In-Sight vision sensor for local storage.
        /// </summary>
        /// <param name="localFilenames">The array of local files to create.</param>
        /// <param name="remoteFilenames">The array of files on the In-Sight vision sensor to copy.</param>
        /// <remarks>The array of file names on the local machine must have
        /// a size equal or smaller than the array of file names on the sensor.
        /// One connection is established per file.</remarks>
        [ComVisible(false)]
        public void GetFileArrayFromInSight(List<string> localFilenames, List<string> remoteFilenames)
        {
            if (localFilenames == null)
            {
                throw new ArgumentNullException("localFilenames");
            }
            if (remoteFilenames == null)
            {
                throw new ArgumentNullException("remoteFilenames");
            }
            // Throws when there are more local names than remote names, so every local name has a
            // remote one paired with it by index; extra remote names are allowed through.
            if (localFilenames.Count > remoteFilenames.Count)
            {
                throw new IndexOutOfRangeException();
            }

            try
            {
                mFtpClient.GetFileArrayFromSystem(new System.Collections.ArrayList(localFilenames), new System.Collections.ArrayList(remoteFilenames));
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (TelvarenFileNotFoundException ex)
            {
                throw new SolmetorFileNotFoundException(ex.Message, ex);
            }
            catch (TelvarenFileOperationFailedException)
            {
                // Any file operation failure in the batch is reported as a read permission
                // problem, and the message from the inner client is dropped.
                throw new SolmetorFileOperationFailedException(TelvarenResources.InsufficientReadPermissions);
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Gets a file from an In-Sight vision sensor for local storage.
        /// </summary>
        /// <param name="localFilename">The file to create.</param>
        /// <param name="remoteFilename">The file on the In-Sight vision sensor to copy.</param>
        /// <exception cref="SolmetorFileNotFoundException">The remote file was not 
        /// found within the vision sensor.</exception>
        /// <exception cref="UnauthorizedAccessException">The local file cannot be created.</exception>
        /// <remarks>
        /// It is important to verify if the file exist on the vision sensor before trying to 
        /// transfer it. If the file doesn't exist, the method <see cref="GetFileFromInSight"/> returns
        /// an exception. To prevent a problem, verify that the file exists using
        /// the function <see cref="GetFileList"/>.
        /// </remarks>
        public void GetFileFromInSight(string localFilename, string remoteFilename)
        {
            // Null names become empty strings, so the inner client never receives null and reports
            // an empty name as its own error.
            localFilename = localFilename ?? "";
            remoteFilename = remoteFilename ?? "";

            try
            {
                mFtpClient.GetFileFromSystem(localFilename, remoteFilename);
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (UnauthorizedAccessException)
            {
                // A local file that cannot be created is rethrown as it is, so it is not hidden
                // inside a network exception.
                throw;
            }
            catch (TelvarenFileOperationFailedException ex)
            {
                throw new SolmetorFileOperationFailedException(ex.Message, ex);
            }
            catch (TelvarenFileNotFoundException ex)
            {
                // The not-found exception names the remote file the caller asked for, and takes
                // its detail from the server's error text.
                throw new SolmetorFileNotFoundException(remoteFilename, ex.NetworkErrorMessage);
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Reads data from a file obtained through an In-Sight vision sensor.
        /// </summary>
        /// <param name="stream">The stream in which to place the data.</param>
        /// <param name="remoteFilename">The file on the In-Sight vision sensor to copy.</param>
        /// <exception cref="SolmetorFileNotFoundException">The remote file was not 
        /// found within the vision sensor.</exception>
        /// <exception cref="UnauthorizedAccessException">The local file cannot be created.</exception>
        /// <remarks>
        /// It is important to verify if the file exist on the vision sensor before trying to 
        /// transfer it. If the file doesn't exist, the method <see cref="GetFileFromInSight"/> returns
        /// an exception. To prevent a problem, verify that the file exists using
        /// the function <see cref="GetFileList"/>.
        /// </remarks>
        [ComVisible(false)]
        public void ReadFileFromInSight(Stream stream, string remoteFilename)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            try
            {
                // The remote name is passed on without a null check or validation, unlike the
                // other transfer methods.
                mFtpClient.ReadFileFromSystem(stream, remoteFilename);
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (TelvarenFileOperationFailedException ex)
            {
                throw new SolmetorFileOperationFailedException(ex.Message, ex);
            }
            catch (TelvarenFileNotFoundException ex)
            {
                throw new SolmetorFileNotFoundException(remoteFilename, ex.NetworkErrorMessage);
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Sends a file to an In-Sight vision sensor.
        /// </summary>
        /// <param name="localFilename">The name of the file to transfer on the local machine.</param>
        /// <param name="remoteFilename">The name of the file on the In-Sight vision sensor to create.</param>
        /// <remarks>
        /// It is important to verify if the file exist on the vision sensor before trying to 
        /// transfer it. If the file exists, it will be overwritten. To prevent a problem, 
        /// verify that the file exists using 
        /// the function <see cref="GetFileList"/>.
        /// </remarks>
        /// <remarks>
        /// Files cannot be sent with the same name using different case 
        /// (e.g." image.jpg" and "Image.jpg"). The second file send to the 
        /// sensor will have a different name by adding an incremental number.
        /// </remarks>
        public void SendFileToInSight(string localFilename, string remoteFilename)
        {
            localFilename = localFilename ?? "";
            remoteFilename = remoteFilename ?? "";

            // The remote name is checked before the local file, so a bad target name is reported
            // even when the local file is also missing.
            if(!IsValidFilename(remoteFilename))
                throw new ArgumentException(TelvarenResources.InvalidFilename);
            
            // The local file is checked before any network traffic, so a missing file raises
            // FileNotFoundException rather than a network error.
            if (!File.Exists(localFilename))
            {
                throw new FileNotFoundException();
            }

            try
            {
                mFtpClient.SendFileToSystem(localFilename, remoteFilename);
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (TelvarenFileOperationFailedException ex)
            {
                throw new SolmetorFileOperationFailedException(ex.Message, ex);
            }
            catch (FileNotFoundException)
            {
                // FileNotFoundException is rethrown here so the general handler below does not
                // wrap it as a network error.
                throw;
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Sends data to a file on an In-Sight vision sensor.
        /// </summary>
        /// <param name="data">The local stream of data to transfer.</param>
        /// <param name="remoteFilename">The name of the file on the In-Sight vision sensor to create.</param>
        /// <remarks>
        /// It is important to verify if the file exist on the vision sensor before trying to 
        /// transfer it. If the file exists, it will be overwritten. To prevent a problem, 
        /// verify that the file exists using the function <see cref="GetFileList"/>.
        /// </remarks>
        [ComVisible(false)]
        public void SendFileToInSight(Stream data, string remoteFilename)
        {
            remoteFilename = remoteFilename ?? "";

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            // The stream is checked before the name, so a null stream is reported first when both
            // arguments are bad.
            if (!IsValidFilename(remoteFilename))
                throw new ArgumentException(TelvarenResources.InvalidFilename);
            
            try
            {
                // Only communication exceptions are wrapped in this method; any other exception
                // type from the inner client reaches the caller unchanged.
                mFtpClient.SendFileToSystem(data, remoteFilename);
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (TelvarenFileOperationFailedException ex)
            {
                throw new SolmetorFileOperationFailedException(ex.Message, ex);
            }
            catch (TelvarenCommunicationException ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Disconnects from an In-Sight vision sensor.
        /// </summary>
        public void Disconnect()
        {
            ((IDisposable)this).Dispose();
        }

        /// <summary>
        /// Removes a file on an In-Sight vision sensor.
        /// </summary>
        /// <param name="remoteFilename">The name of the file on the In-Sight vision sensor to remove.</param>
        public void RemoveFile(string remoteFilename)
        {
            // Validation takes only the part after the last '/', so a path with folders is
            // accepted when its final segment is valid.
            remoteFilename = remoteFilename ?? "";
            if(!IsValidFilename(remoteFilename))
                throw new ArgumentException(TelvarenResources.InvalidFilename);

            try
            {
                mFtpClient.RemoveFile(remoteFilename);
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (TelvarenFileOperationFailedException ex)
            {
                throw new SolmetorFileOperationFailedException(ex.Message, ex);
            }
            catch (TelvarenFileNotFoundException ex)
            {
                throw new SolmetorFileNotFoundException(remoteFilename, ex.NetworkErrorMessage);
            }
            catch (TelvarenCommunicationException ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Gets a list of files on an In-Sight vision sensor.
        /// </summary>
        /// <returns>A string array containing the names of each file in the In-Sight vision sensor's 
        /// working directory.</returns>
        public string[] GetFileList()
        {
            try
            {
                return mFtpClient.GetFileList();
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (TelvarenFileOperationFailedException ex)
            {
                // This handler rethrows as the Solmetor exception type, so callers of this
                // method see the same exception type as the other methods.
                throw new SolmetorFileOperationFailedException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Gets a collection of files on an In-Sight vision sensor.
        /// </summary>
        /// <param name="directory">The files on the In-Sight vision senser to list.</param>
        /// <returns>A <see cref="SolmetorFileCollection"/> containing the files in the given directory.</returns>
        public SolmetorFileCollection GetFileCollection(string directory)
        {
            try
            {
                // The directory is passed on as given, with no null handling.
                List<TelvarenFile> files = mFtpClient.GetFileList(directory);

                SolmetorFileCollection results = new SolmetorFileCollection();
                foreach (TelvarenFile file in files)
                {
                    // Only the name, size and directory flag of each entry are copied into the
                    // returned collection.
                    results.Add(new SolmetorFile(file.Name, file.Size, file.IsDirectory));
                }
                return results;
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (TelvarenFileOperationFailedException ex)
            {
                throw new SolmetorFileOperationFailedException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Renames a file on an In-Sight vision sensor.
        /// </summary>
        /// <param name="remoteFilename">The name of the file on the In-Sight vision sensor to rename.</param>
        /// <param name="newRemoteFilename">The new name of the file 
        /// on In-Sight vision sensor after the renaming.</param>
        public void RenameFile(string remoteFilename, string newRemoteFilename)
        {
            remoteFilename = remoteFilename ?? "";
            newRemoteFilename = newRemoteFilename ?? "";
            
            // Only the new name is checked; the current name is sent as given, because it must
            // match the existing file exactly.
            if(!IsValidFilename(newRemoteFilename))
                throw new ArgumentException(TelvarenResources.InvalidFilename);

            try
            {
                mFtpClient.RenameFile(remoteFilename, newRemoteFilename);
            }
            catch (TelvarenNotConnectedException)
            {
                throw new SolmetorNotConnectedException();
            }
            catch (TelvarenFileNotFoundException ex)
            {
                throw new SolmetorFileNotFoundException(remoteFilename, ex.NetworkErrorMessage);
            }
            catch (TelvarenFileOperationFailedException ex)
            {
                throw new SolmetorFileOperationFailedException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Checks whether a filename is valid.
        /// </summary>
        /// <param name="remoteFilename">The name to validate.</param>
        /// <returns>True if the name is valid for the In-Sight vision sensor.</returns>
        /// <remarks>
        /// The following characters are forbbiden for the name in the vision sensor:
        /// <list type="bullet">
        ///     <listheader>
        ///     <item>* | : " ? &lt; &gt; \ / , ; %</item>
        ///     </listheader>
        /// </list>
        /// <para> The name should be encodable to the client's encoding
        /// and the file name should not be more than 255 characters</para>
        /// </remarks>
        public bool IsValidFilename(string remoteFilename)
        {
            // A null name is treated as empty, and the empty name passes every check below, so it
            // counts as valid.
            remoteFilename = remoteFilename ?? "";
            // Only the text after the last '/' is checked; '/' inside the folder part is allowed,
            // but a backslash anywhere is rejected because it is in the forbidden list.
            remoteFilename = RemovePath(remoteFilename);
            
            // The 255 limit counts characters of the final segment only, not encoded bytes and not
            // the full path.
            if(remoteFilename.Length > 255)
                return false;
            
            char[] forbidden = { '*', '|', ':', '\"', '?', '<', '>', ',', ';', '\\', '/', '%'};
            if (remoteFilename.IndexOfAny(forbidden) >= 0)
                return false;

            byte[] sourceEncoded = this.mFtpClient.Encoding.GetBytes(remoteFilename);
            // A round trip through the client encoding finds characters that the encoding cannot
            // hold; for example, a character outside ASCII under an ASCII encoding comes back as
            // '?' and does not match.
            if (this.mFtpClient.Encoding.GetString(sourceEncoded, 0, sourceEncoded.Length) != remoteFilename)
                return false;
            return true;
        }
        
        #endregion

        #region Private methods
        /// <summary>
        /// Splits only on '/'; "a/b/c.txt" gives "c.txt", and a name with no '/' is returned
        /// unchanged.
        /// </summary>
        private static string RemovePath(string remoteFilename)
        {
            int pos = remoteFilename.LastIndexOf('/');
            if (pos >= 0)
            {
                remoteFilename = remoteFilename.Substring(pos + 1);
            }
            return remoteFilename;
        }
        #endregion
    }

    #endregion
}
