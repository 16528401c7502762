using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net.Ftp;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Ftp
{
	/// <summary>
	/// A client class for communicating with an Ftp server.
	/// </summary>
	/// <overview>Use the SolmetorFtpClient class to access resources at Ftp servers.</overview>
	/// <remarks>
	/// You should check for errors after calling Send, Receive, or ReadLines when using passive data sockets. 
	/// All exceptions thrown by these methods are <see cref="SolmetorNetworkException"/>.
	/// </remarks>
	[Guid( "16B49641-306D-453f-8B33-A4A35D6705FE" )]
	public sealed class SolmetorFtpClient : IDisposable
	{
		/// <summary>
		/// Every operation is delegated to this client. The public members translate its exceptions
		/// into Solmetor exception types.
		/// </summary>
		private readonly TelvarenFtpClient mFtpClient;

        /// <summary>
        /// SolmetorFtpClient constructor for a SolmetorFtpClient object with the encoding set to
        /// use the default encoding.
        /// </summary>
        /// <exception cref="SolmetorRuntimeException">License not valid.</exception>
        public SolmetorFtpClient()
            : this(IspEncoding.GetEncoding())
        {
        }

        /// <summary>
        /// SolmetorFtpClient constructor for a SolmetorFtpClient object with specified encoding.
        /// </summary>
        /// <param name="encoding">The encoding to be used by the SolmetorFtpClient object.</param>
        /// <remarks>
        /// <para>
        /// Specifing the encoding is usefull in some cases, especially when transferring
        /// files and/or directories that are named with names using extended character
        /// sets.  In these cases, you should specify a code page that contains the
        /// character set you need for your application.
        /// </para>
        /// </remarks>
        /// <exception cref="SolmetorRuntimeException">License not valid.</exception> 
        public SolmetorFtpClient(Encoding encoding)
        {
            // Only the public constructors check the license. The internal constructors used by
            // SolmetorFileManager skip it.
            SolmetorLicense.CheckLicense();

            // The encoding chosen here is also the one IsValidFilename uses to check that names
            // can be represented.
            mFtpClient = new TelvarenFtpClient(encoding);
        }

        /// <summary>
        /// SolmetorFtpClient constructor for a SolmetorFtpClient object.  This method exists
        /// to support the sensor-side user management feature.  It is for internal
        /// use of InSight.
        /// </summary>
        /// <param name="obj">The class calling this constructor.</param>
        /// <exception cref="SolmetorRuntimeException">License not valid.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorFtpClient(object obj)
            : this(obj, IspEncoding.GetEncoding())
        {
        }

        /// <summary>
        /// SolmetorFtpClient constructor for a SolmetorFtpClient object with specified encoding.
        /// This method exists to support the sensor-side user management feature.  It
        /// is for internal use of InSight.
        /// </summary>
        /// <param name="obj">The class calling this constructor.</param>
        /// <param name="encoding">The encoding to be used by the SolmetorFtpClient object.</param>
        /// <remarks>
        /// <para>
        /// Specifing the encoding is usefull in some cases, especially when transferring
        /// files and/or directories that are named with names using extended character
        /// sets.  In these cases, you should specify a code page that contains the
        /// character set you need for your application.
        /// </para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorFtpClient(object obj, Encoding encoding)
        {
            // No license check on this path. The caller argument is accepted but not stored.
            mFtpClient = new TelvarenFtpClient(encoding);
        }

        #region IDisposable Members

        /// <summary>
        /// Release all resources used by this SolmetorFtpClient.
        /// </summary>
        void IDisposable.Dispose()
        {
            // Close the connection.
            ( ( IDisposable ) mFtpClient ).Dispose();

            // Take this object off of the finalization queue to prevent
            // finalization code for this object from executing a second time.
            GC.SuppressFinalize( this );
        }

        #endregion

		/// <summary>
		/// Gets whether the client is currently connected.
		/// </summary>
		/// <value><see langword="true"/> if the client is currently connected; otherwise <see langword="false"/>.</value>
		public bool Connected
		{
			get
			{
				return mFtpClient.Connected;
			}
		}

		/// <summary>
		/// Gets the username used for the connection.
		/// </summary>
		/// <value>The savable username.</value>
		public string Username
		{
			get
			{
				return mFtpClient.Username;
			}
		}

		/// <summary>
		/// Gets the password used for the connection.
		/// </summary>
		/// <value>The savable password.</value>
		public string Password
		{
			get
			{
				return mFtpClient.Password;
			}
		}

		/// <summary>
		/// Gets the IP address of the remote host.
		/// </summary>
		/// <value>An <see cref="IPAddress"/> containing the remote host's address.</value>
		[ComVisible( false )]
		public IPAddress RemoteIPAddress
		{
			get
			{
				return mFtpClient.RemoteIPAddress;
			}
		}
		
		/// <summary>
		/// Gets the IP address of the remote host.
		/// </summary>
		/// <value>A <see cref="String"/> containing the remote host's address.</value>
		public string RemoteIPAddressString
		{
			get
			{
				return mFtpClient.RemoteIPAddressString;
			}
		}

		/// <summary>
		/// Gets the port number of the remote host.
		/// </summary>
		/// <value>An <see cref="int"/> containing the remote host's port number.</value>
		public int Port
		{
			get
			{
				return mFtpClient.Port;
			}
		}

        /// <summary>
		/// Gets the encoding used by this SolmetorFtpClient.
		/// </summary>
		/// <value>The encoding used by this SolmetorFtpClient object.</value>
		[ComVisible( false )]
		public Encoding Encoding
		{
			get
			{
				return mFtpClient.Encoding;
			}
		}

		/// <summary>
		/// Gets the welcome banner message received from the remote server.
		/// </summary>
		/// <value>A string that represents the welcome banner message received from the remote server.</value>
		/// <remarks>
		/// This property is a string containing the welcome banner message received from the remote server during the client's initial login.
		/// </remarks>
		public string WelcomeBanner 
		{
			get
			{
				return mFtpClient.WelcomeBanner;
			}
		}
	
		/// <summary>
		/// Gets the last response received from the server.
		/// </summary>
		/// <value>A string that represents the server's last response.</value>
		public string LastResponse
		{
			get
			{
				return mFtpClient.LastResponse;
			}
		}

        /// <summary>
        /// Gets or sets a value indicating if password encryption should be used.
        /// </summary>
        /// <remarks>
        /// Setting this property will be ignored unless the other end of the connection
        /// is a sensor and it has the corect firmware.  This setting is merely a suggestion
        /// and is not an absolute requirement.
        /// <para>
        /// This property can only be set when not connected.  It's value is ignored when
        /// already connected.
        /// </para>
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

		/// <overloads>Connects the client to the specified server. Throws <see cref="SolmetorInvalidLogonException"/> if invalid logon credentials were supplied.</overloads>
		/// <summary>
		/// Connects to an Ftp server at the specified address.
		/// </summary>
		/// <param name="address">The IP address of the server to connect to.</param>
		/// <param name="username">The username for connecting.</param>
		/// <param name="password">The password for connecting.</param>
		/// <remarks>
		/// Supplying this method with invalid username and password will result in an invalid logon exception.
		/// </remarks>
		/// <exception cref="SolmetorNetworkException">Network error occurred connecting to the remote host.</exception>
		/// <exception cref="SolmetorInvalidLogonException">The username and/or password are invalid.</exception>
		/// <exception cref="ArgumentNullException">One or more of the strings was <see langword="null"/>.</exception>
		[ComVisible( false )]
		public void Connect( [In] IPAddress address, string username, string password )
		{
			// All other exception types are translated into SolmetorExceptions by Connect(...).
			Connect( address, username, password, 21 );
		}
		
		/// <summary>
		/// Connects to an Ftp server at the specified port and address.
		/// </summary>
		/// <param name="address">The IP address of the server to connect to.</param>
		/// <param name="username">The username for connecting.</param>
		/// <param name="password">The password for connecting.</param>
		/// <param name="port">The port to connect to.</param>
		/// <remarks>
		/// Supplying this method with invalid username and password will result in an invalid logon exception.
		/// </remarks>
		/// <exception cref="SolmetorNetworkException">Network error occurred connecting to the remote host.</exception>
		/// <exception cref="SolmetorInvalidLogonException">The username and/or password are invalid.</exception>
		/// <exception cref="ArgumentNullException">One or more of the strings was <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="port"/> valid range is 1 through 65535.</exception>
		[ComVisible( false )]
		public void Connect( [In] IPAddress address, string username, string password, int port )
		{
			// All other exception types are translated into SolmetorExceptions by Connect(...).
			connect( address, username, password, port );
		}
		
		/// <summary>
		/// Connects to an Ftp server at the specified endpoint.
		/// </summary>
		/// <param name="remoteEP">An IPEndpoint that represents the remote host for connecting.</param>
		/// <param name="username">The username for connecting.</param>
		/// <param name="password">The password for connecting.</param>
		/// <remarks>
		/// Supplying this method with invalid username and password will result in an invalid logon exception.
		/// </remarks>
		/// <exception cref="SolmetorNetworkException">Network error occurred connecting to the remote host.</exception>
		/// <exception cref="SolmetorInvalidLogonException">The username and/or password are invalid.</exception>
		/// <exception cref="ArgumentOutOfRangeException">IPEndPoint valid port range is 1 through 65535.</exception>
		[ComVisible( false )]
		public void Connect( [In] IPEndPoint remoteEP, string username, string password )
		{
			// All other exception types are translated into SolmetorExceptions by Connect(...).
			connect( remoteEP.Address, username, password, remoteEP.Port );
		}

		/// <summary>
		/// Connects to an Ftp server at the specified port and hostname or IP address.
		/// </summary>
		/// <param name="hostname">The hostname or IP address of the server to connect to.</param>
		/// <param name="username">The username for connecting.</param>
		/// <param name="password">The password for connecting.</param>
		/// <param name="port">The port to connect to.</param>
		/// <remarks>
		/// Supplying this method with invalid username and password will result in an invalid logon exception.
		/// </remarks>
		/// <exception cref="SolmetorNetworkException">Network error occurred connecting to the remote host.</exception>
		/// <exception cref="SolmetorInvalidLogonException">The username and/or password are invalid.</exception>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="username"/> was <see langword="null"/>.</para>
		/// <para>-or-</para>
		/// <para><paramref name="password"/> was <see langword="null"/>.</para>
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="port"/> valid range is 1 through 65535.</exception>
		public void Connect( string hostname, string username, string password, int port )
		{
            // Null becomes empty before resolution, so DnsResolve never receives null.
            hostname = hostname ?? "";

			IPAddress address = SolmetorInSight.DnsResolve( hostname );

			// All other exception types are translated into SolmetorExceptions by Connect(...).
			connect( address, username, password, port );
		}

		/// <summary>
		/// The actual connect routine.
		/// </summary>
		/// <exception cref="SolmetorNetworkException">Network error occurred connecting to the remote host, or <paramref name="address"/> was <see langword="null"/>.</exception>
		/// <exception cref="SolmetorInvalidLogonException">The username and/or password are invalid.</exception>
		private void connect( IPAddress address, string username, string password, int port )
		{
			// A null address is reported as a network error, not as ArgumentNullException.
			if ( address == null )
			{
				throw new SolmetorNetworkException( Strings.IPAddressNotSpecified() );
			}

			try
			{
				// All public Connect overloads end here, so the exception mapping below applies to
				// every one of them.
				mFtpClient.Connect( address, username, password, port );
			}
			catch ( TelvarenInvalidLogonException )
			{
				// Bad credentials get their own exception type. Every other failure, argument
				// errors included, becomes SolmetorNetworkException.
				throw new SolmetorInvalidLogonException( Strings.InvalidPassword(), false );
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( Strings.FtpConnect(), ex );
			}
		}
		
		/// <summary>
		/// Gets whether we have read permission on the connected server.
		/// </summary>
		/// <returns><see langword="true"/> if read permission is granted, <see langword="false"/> otherwise.</returns>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		public bool GetReadPermissionEnabled()
		{
			try
			{
				return mFtpClient.GetReadPermissionEnabled();
			}
			catch ( TelvarenNotConnectedException )
			{
				// Not being connected is reported as its own type. Anything else is wrapped as a
				// network error.
				throw new SolmetorNotConnectedException();
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}
		
		/// <summary>
		/// Gets whether we have write permission on the connected server.
		/// </summary>
		/// <returns><see langword="true"/> if write permission is granted, <see langword="false"/> otherwise.</returns>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		public bool GetWritePermissionEnabled()
		{
			try
			{
				return mFtpClient.GetWritePermissionEnabled();
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}

		/// <summary>
		/// Reads an array of files from a InSight, and copies it locally to the user's disk.
		/// </summary>
		/// <param name="localFilenames">An <see cref="ArrayList"/> containing local filenames on the user's disk.</param>
		/// <param name="remoteFilenames">An <see cref="ArrayList"/> containing remote filenames on the sensor.</param>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		/// <exception cref="IndexOutOfRangeException"><paramref name="localFilenames"/> contained more entries than <paramref name="remoteFilenames"/>.</exception>
		/// <exception cref="SolmetorFileNotFoundException">Unable to find the file on the sensor.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed locally.  File may not exist or have insuffucient privileges.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="localFilenames"/> and/or <paramref name="remoteFilenames"/> is <see langword="null"/>.</exception>
		[ComVisible( false )]
		public void GetFileArrayFromInSight( ArrayList localFilenames, ArrayList remoteFilenames )
		{
			if ( localFilenames == null )
			{
				throw new ArgumentNullException( Strings.NL( "localFilenames" ) );
			}
			if ( remoteFilenames == null )
			{
				throw new ArgumentNullException( Strings.NL( "remoteFilenames" ) );
			}
			// Compare number of entries in the arrays.
			if ( localFilenames.Count > remoteFilenames.Count )
			{
				throw new IndexOutOfRangeException();
			}

			try
			{
				mFtpClient.GetFileArrayFromSystem( localFilenames, remoteFilenames );
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( TelvarenFileNotFoundException exception )
			{
				throw new SolmetorFileNotFoundException( exception.Message, exception );
			}
			catch ( TelvarenFileOperationFailedException )
			{
				// The library's message is replaced by a fixed read-permission message.
				throw new SolmetorFileOperationFailedException( Strings.InsufficientReadPermissions() );
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}
		
		/// <summary>
		/// Reads a file from a sensor, and copies it locally to the user's disk.
		/// </summary>
		/// <param name="localFilename">The local filename on the user's disk.</param>
		/// <param name="remoteFilename">The remote filename on the sensor.</param>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		/// <exception cref="SolmetorFileNotFoundException">The file does not exist on the sensor.</exception>
		/// <exception cref="UnauthorizedAccessException"><paramref name="localFilename"/> specified a file that is read-only. <paramref name="localFilename"/> specified a file is hidden. This operation is not supported on the current platform. <paramref name="localFilename"/> specified a directory. <paramref name="localFilename"/> specified a file that is write-protected.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed at the sensor.  The file couldn't be opened for reading.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		public void GetFileFromInSight( string localFilename, string remoteFilename )
		{
            localFilename = localFilename ?? "";
            remoteFilename = remoteFilename ?? "";

			try
			{
				mFtpClient.GetFileFromSystem( localFilename, remoteFilename );
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( UnauthorizedAccessException )
			{
				// Local permission errors pass through unchanged so the caller can tell them from
				// sensor failures.
				throw;
			}
			catch ( TelvarenFileOperationFailedException exception )
			{
				throw new SolmetorFileOperationFailedException( exception.Message, exception );
			}
			catch ( TelvarenFileNotFoundException exception )
			{
				// The reported name is the remote name, carrying the server's error text.
				throw new SolmetorFileNotFoundException( remoteFilename, exception.NetworkErrorMessage );
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}

		/// <summary>
		/// Reads a copy of the file from the sensor.
		/// </summary>
		/// <param name="stream">The <see cref="Stream"/> to hold the file's contents.</param>
		/// <param name="remoteFilename">The remote filename on the sensor.</param>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		/// <exception cref="SolmetorFileNotFoundException">Unable to find the file on the sensor.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed at the sensor. File may not exist or have insufficient privileges.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="stream"/> is <see langword="null"/>.</exception>
		[ComVisible( false )]
		public void ReadFileFromInSight( Stream stream, string remoteFilename )
		{
			// Remote-name validation is not applied on this read path. Only the stream is checked.
			if ( stream == null )
			{
				throw new ArgumentNullException( Strings.NL( "stream" ) );
			}

			try
			{
				mFtpClient.ReadFileFromSystem( stream, remoteFilename );
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( TelvarenFileOperationFailedException exception )
			{
				throw new SolmetorFileOperationFailedException( exception.Message, exception );
			}
			catch ( TelvarenFileNotFoundException exception )
			{
				throw new SolmetorFileNotFoundException( remoteFilename, exception.NetworkErrorMessage );
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}
		
		/// <summary>
		/// Copies a file from the user's disk to the sensor.
		/// </summary>
		/// <param name="localFilename">The local filename on the user's disk.</param>
		/// <param name="remoteFilename">The remote filename on the sensor.</param>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		/// <exception cref="ArgumentException"><paramref name="remoteFilename"/> specified an invalid filename.</exception>
		/// <exception cref="FileNotFoundException">Unable to find <paramref name="localFilename"/> on the local disk.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		public void SendFileToInSight( string localFilename, string remoteFilename )
		{
            localFilename = localFilename ?? "";
            remoteFilename = remoteFilename ?? "";

			// Validation looks only at the part after the last '/', so directory names are not
			// checked.
			if ( !IsValidFilename( remoteFilename ) )
			{
				throw new ArgumentException( Strings.InvalidFilename() );
			}

			// Unlike TelvarenFtpClient.Open() the CTOR will not blow up if the file does not exist.
			if ( !File.Exists( localFilename ) )
			{
				throw new FileNotFoundException();
			}

			try
			{
				mFtpClient.SendFileToSystem( localFilename, remoteFilename );
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( TelvarenFileOperationFailedException exception )
			{
				throw new SolmetorFileOperationFailedException( exception.Message, exception );
			}
			catch ( FileNotFoundException )
			{
				// Rethrown so that a local file vanishing mid-call is not reported as a network
				// error.
				throw;
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}

		/// <summary>
		/// Sends a stream of data to the sensor.
		/// </summary>
		/// <param name="data">System.IO.Strem with data.</param>
		/// <param name="remoteFilename">The remote filename on the sensor.</param>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		/// <exception cref="ArgumentException"><paramref name="remoteFilename"/> specified an invalid filename.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="data"/> is <see langword="null"/>.</exception>
		[ComVisible( false )]
		public void SendFileToInSight( Stream data, string remoteFilename )
		{
            remoteFilename = remoteFilename ?? "";

			if ( data == null )
			{
				throw new ArgumentNullException( Strings.NL( "data" ) );
			}
			if ( !IsValidFilename( remoteFilename ) )
			{
				throw new ArgumentException( Strings.InvalidFilename() );
			}
			try
			{
				// Reads from the stream's current position as handled by the library. The stream
				// is not closed here.
				mFtpClient.SendFileToSystem( data, remoteFilename );
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( TelvarenFileOperationFailedException exception )
			{
				throw new SolmetorFileOperationFailedException( exception.Message, exception );
			}
			catch ( TelvarenCommunicationException exception )
			{
				throw new SolmetorNetworkException( exception );
			}
		}

		/// <summary>
		/// Disconnects from the remote host.
		/// </summary>
		public void Disconnect()
		{
			( ( IDisposable ) this ).Dispose();
		}

		/// <summary>
		/// Removes a file.
		/// </summary>
		/// <param name="remoteFilename">The filename to remove.</param>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		/// <exception cref="ArgumentException"><paramref name="remoteFilename"/> specified an invalid filename.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		/// <exception cref="SolmetorFileNotFoundException">The file was not found.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		public void RemoveFile( string remoteFilename )
		{
            remoteFilename = remoteFilename ?? "";

			// Invalid characters or unencodable names are rejected locally, before any FTP command
			// is sent.
			if ( !IsValidFilename( remoteFilename ) )
			{
				throw new ArgumentException( Strings.InvalidFilename() );
			}

			try
			{
				mFtpClient.RemoveFile( remoteFilename );
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( TelvarenFileOperationFailedException exception )
			{
				throw new SolmetorFileOperationFailedException( exception.Message, exception );
			}
			catch ( TelvarenFileNotFoundException exception )
			{
				throw new SolmetorFileNotFoundException( remoteFilename, exception.NetworkErrorMessage );
			}
			catch ( TelvarenCommunicationException exception )
			{
				// As with the stream upload, only communication failures are wrapped here. Other
				// exceptions propagate as they are.
				throw new SolmetorNetworkException( exception );
			}
		}
		
		/// <summary>
		/// Gets a list of files in the current working directory.
		/// </summary>
		/// <returns>A string array with each element containing a file name in the working directory.</returns>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		public string[] GetFileList()
		{
			try
			{
				// The names come back as the server lists them. Nothing is filtered here.
				return mFtpClient.GetFileList();
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( TelvarenFileOperationFailedException exception )
			{
				throw new SolmetorFileOperationFailedException( exception.Message, exception );
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}

        /// <summary>
        /// Gets a directory listing from the sensor.  You can specify the directory
        /// name and how it functions is a function of the behavior of the LIST
        /// command on the control channel.  For providers who do not support Standard
        /// Unix style directory listings for the LIST command with arguments, your
        /// results may vary.
        /// </summary>
        /// <param name="directory">The directory to list.</param>
        /// <returns>A SolmetorFileCollection that contains a SolmetorFile object for each file
        /// and directory found.</returns>
        /// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
        /// <exception cref="SolmetorFileOperationFailedException">A file operation failed.</exception>
        /// <exception cref="SolmetorNetworkException">Network related error.</exception>
		public SolmetorFileCollection GetFileCollection( string directory )
		{
			try
			{
                // The directory is passed through as given, including null. How it is read depends
                // on the server's LIST handling.
                List<TelvarenFile> fileList = mFtpClient.GetFileList( directory );

                SolmetorFileCollection coll = new SolmetorFileCollection();
                foreach ( TelvarenFile file in fileList )
                {
                    // Only name, size and the directory flag are carried over into each SolmetorFile.
                    coll.Add( new SolmetorFile( file.Name, file.Size, file.IsDirectory ) );
                }

                return coll;
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( TelvarenFileOperationFailedException exception )
			{
				throw new SolmetorFileOperationFailedException( exception.Message, exception );
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}
		
		/// <summary>
		/// Renames the file.
		/// </summary>
		/// <param name="remoteFilename">The remote filename on the sensor.</param>
		/// <param name="newRemoteFilename">The new remote filename to use.</param>
		/// <exception cref="SolmetorNotConnectedException">Client is not currently connected.</exception>
		/// <exception cref="ArgumentException"><paramref name="newRemoteFilename"/> specified an invalid filename.</exception>
		/// <exception cref="SolmetorFileNotFoundException">
		/// <para>Unable to find <paramref name="remoteFilename"/> on the sensor.</para>
		/// </exception>
		/// <exception cref="SolmetorFileOperationFailedException">A file operation failed getting access to <paramref name="remoteFilename"/> and/or <paramref name="newRemoteFilename"/>.</exception>
		/// <exception cref="SolmetorNetworkException">Network related error.</exception>
		public void RenameFile( string remoteFilename, string newRemoteFilename )
		{
            remoteFilename = remoteFilename ?? "";
            newRemoteFilename = newRemoteFilename ?? "";

			// Only the new name is validated. The source name goes to the server as given.
			if ( !IsValidFilename( newRemoteFilename ) )
			{
				throw new ArgumentException( Strings.InvalidFilename() );
			}

			try
			{
				mFtpClient.RenameFile( remoteFilename, newRemoteFilename );
			}
			catch ( TelvarenNotConnectedException )
			{
				throw new SolmetorNotConnectedException();
			}
			catch ( TelvarenFileNotFoundException exception )
			{
				// Not-found is reported against the original name, since that is the one that must
				// exist.
				throw new SolmetorFileNotFoundException( remoteFilename, exception.NetworkErrorMessage );
			}
			catch ( TelvarenFileOperationFailedException exception )
			{
				throw new SolmetorFileOperationFailedException( exception.Message, exception );
			}
			catch ( Exception ex )
			{
				throw new SolmetorNetworkException( ex );
			}
		}

		/// <summary>
		/// Determines if the filename is valid and doesn't contain any invalid chars.
		/// </summary>
		/// <param name="remoteFilename">The filename to check.</param>
		public bool IsValidFilename( string remoteFilename )
		{
            remoteFilename = remoteFilename ?? "";

			// Remove the path, if any.
			remoteFilename = RemovePath( remoteFilename );

			// Make sure the length is okay.
			if ( remoteFilename.Length > 255 )
			{
				return false;
			}

			// Make sure it doesn't contain any invalid chars.
			char[] invalidChars = new char[] { '*', '|', ':', '"', '?', '<', '>', ',', ';', '\\', '/', '%' };
			if ( remoteFilename.IndexOfAny( invalidChars ) >= 0 )
			{
				return false;
			}

			// And it must be representable in the client's encoding.
			byte[] encodedBytes = mFtpClient.Encoding.GetBytes( remoteFilename );
			if ( mFtpClient.Encoding.GetString( encodedBytes, 0, encodedBytes.Length ) != remoteFilename )
			{
				return false;
			}

			return true;
		}

		private static string RemovePath( string remoteFilename )
		{
			// Only '/' is a separator. For example, "a/b/c.job" becomes "c.job", and "dir/"
			// becomes the empty string, which passes every check below.
			int LastIndexOfBackSlash = remoteFilename.LastIndexOf( '/' );
			if ( LastIndexOfBackSlash >= 0 )
			{
				// +1 to account for slash.
				remoteFilename = remoteFilename.Substring( LastIndexOfBackSlash + 1 );
			}
			return remoteFilename;
		}
	}
}
