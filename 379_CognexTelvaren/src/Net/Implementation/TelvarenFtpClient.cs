using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

using Cognex.Telvaren.Core;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;


namespace Cognex.Telvaren.Net.Implementation
{
	using Strings = Cognex.Telvaren.Common.Strings;
	#region TelvarenFtpClient Class
	/// <summary>
	/// FTP client object for communicating with a system. 
	/// </summary>
	public class TelvarenFtpClient : IDisposable
	{
		#region Public Methods

		/// <summary>
		/// Initializes the TelvarenFtpClient with no connection information. 
		/// </summary>
		public TelvarenFtpClient() : this(Encoding.Default)
		{
		}

		/// <summary>
		/// Initializes the TelvarenFtpClient with no connection information. 
		/// </summary>
		/// <param name="encoding">Encoding format.</param>
		public TelvarenFtpClient(Encoding encoding)
		{
			_encoding = encoding;
		}
		
		#endregion // Public Methods

		#region Private Fields

		private bool _connectionOpen;
		private IPAddress _ipAddress;
		private Socket _tcpClient;
		private NetworkStream _networkStream;
		private StreamReader _streamReader;
		private Encoding _encoding;
		private String _lastResponse;
		private TransferMode _mode = TransferMode.Binary;
		private int _port = 21;
		private String _username = "";
		private String _password = "";
		private TcpListener _tcpListener;
		private NetworkStream _targetStream;
		private string _welcomeBanner = String.Empty;

		private enum TransferMode
		{
			Ascii,
			Binary
		};
		#endregion // Private Fields

		#region IDisposable Members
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
				
				if (_networkStream != null)
				{
					_networkStream.Close();
				}
			}
			catch (Exception e)
			{
				TelvarenTrace.TraceError("TelvarenFtpClient.Disconnect: " + e);
			}

			_streamReader = null;
			_networkStream = null;
			_tcpClient = null;
			_tcpListener = null;
			_networkStream = null;
			_connectionOpen = false;
			GC.SuppressFinalize(this);
		}
		#endregion //IDisposable Members

		#region Public Properties

		/// <summary>
		/// Connection state
		/// </summary>
		public bool Connected
		{
			get
			{
				return _connectionOpen;
			}
		}

		/// <summary>
		/// Get the username used to log onto the TELVAREN system.
		/// </summary>
		public String Username
		{
			get
			{
				return _username;
			}
		}

		/// <summary>
		/// The password along with <see cref = "Username" /> is used to connect to TELVAREN Systems.
		/// </summary>
		public String Password
		{
			get
			{
				return _password;
			}
		}
		
		/// <summary>
		/// The IP address for the connected TelvarenFtpClient object.
		/// </summary>
		public IPAddress RemoteIPAddress
		{
			get
			{
				return _ipAddress;
			}
		}
		
		/// <summary>
		/// The IP address for the connected TelvarenFtpClient object.
		/// </summary>
		public String RemoteIPAddressString
		{
			get
			{
				return _ipAddress.ToString();
			}
		}

		/// <summary>
		/// The port on which the TelvarenFtpClient is connected.
		/// </summary>
		public int Port
		{
			get
			{
				return _port;
			}
		}

		/// <summary>
		/// The encoding format used by the TelvarenFtpClient.
		/// </summary>
		public Encoding Encoding
		{
			get
			{
				return _encoding;
			}
		}

		/// <summary>
		/// Welcome message returned when the client connects to the server.
		/// This property is only valid after the first successful login.
		/// </summary>
		public string WelcomeBanner
		{
			get { return _welcomeBanner; }
		}
		#endregion // Public Properties

		#region Public Methods

		#region Connect and Disconnect methods

		/// <summary>
		/// Connect to the system. Uses port 21 as default. 
		/// </summary>
		/// <param name="address">The IP address of the system.</param>
		/// <param name="username">User's logon name.</param>
		/// <param name="password">User's logon password.</param>
		public void Connect(IPAddress address, string username, string password)
		{
			// default - port 21 
			Connect(address, username, password, 21);
		}

		/// <summary>
		/// Override the Connect method to allow a port to be specified.
		/// </summary>
		/// <param name="address">The IP address of the system.</param>
		/// <param name="username">User's logon name.</param>
		/// <param name="password">User's logon password.</param>
		/// <param name="port">TCP Port</param>
		public void Connect(IPAddress address, string username, string password, int port)
		{
			connect(address, username, password, port);
		}
		
		/// <summary>
		/// Override the Connect method to allow remote ip endpoint
		/// to be specified.
		/// </summary>
		/// <param name="remoteEP"></param>
		/// <param name="username"></param>
		/// <param name="password"></param>
		public void Connect(IPEndPoint remoteEP, string username, string password)
		{
			connect(remoteEP.Address, username, password, remoteEP.Port);
		}
		/// <summary>
		/// Override the Connect method to allow hostname, port to be specified.
		/// </summary>
		/// <param name="hostname">Host name such as "localhost"</param>
		/// <param name="username">User's logon name.</param>
		/// <param name="password">User's logon password.</param>
		/// <param name="port">TCP Port</param>
		public void Connect(string hostname, string username, string password, int port)
		{
			if (hostname == null)
				hostname = "";
			IPAddress address = DnsResolve(hostname);
			connect(address, username, password, port);
		}

		/// <summary>
		/// Connect to the system. 
		/// </summary>
		/// <param name="address">The IP address of the system.</param>
		/// <param name="username">User's logon name.</param>
		/// <param name="password">User's logon password.</param>
		/// <param name="port">TCP Port</param>
		private void connect(IPAddress address, string username, string password, int port)
		{
			if (_connectionOpen)
			{
				Disconnect();
			}
			if(address == null)
				throw new ArgumentNullException("address");
			_ipAddress = address;
			_username = (username == null) ? "" : username;
			_password = (password == null) ? "" : password;
			_port = port;
			_welcomeBanner = string.Empty;
			System.Net.IPEndPoint remoteEP;

			try
			{
				try
				{
					// the TelvarenPing.PingSystem will throw an exception
					// if the IP address is not reachable.
					TelvarenPing.PingSystem(address, 30);
					remoteEP = new IPEndPoint(address, _port);
					_tcpClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
					_tcpClient.Connect(remoteEP);
					_tcpClient.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 4096);
				}
				catch (SocketException se)
				{
					throw new TelvarenCommunicationException(Strings.FtpConnect, se);
				}

				_networkStream = new NetworkStream(_tcpClient, true);
				_streamReader = new StreamReader(_networkStream, _encoding);

				string res = _streamReader.ReadLine();
				if (string.IsNullOrEmpty(res) || res.Substring(0, 3) != "220")
				{
					throw new TelvarenCommunicationException(Strings.FtpConnect);
				}

				// Parse out the welcome banner (if there is one).
				if (res.Length > 4) _welcomeBanner = res.Substring(4);

				WriteToStream("USER " + _username);

				res = _streamReader.ReadLine();
				if (res.Substring(0, 3) == "331")
				{
					WriteToStream("PASS " + _password);
					res = _streamReader.ReadLine();
				}

				if (!ValidateResponse(res, 230) && !ValidateResponse(res, 220))
				{
					throw new TelvarenInvalidLogonException(Strings.InvalidPassword);
				}
			}
			catch (Exception)
			{
				Disconnect();
				throw;
			}
			_connectionOpen = true;
		}

		#endregion // Connect and Disconnect methods
		

		#region GetPermissionEnabled methods
		/// <summary>
		/// Determines if the user has read permissions for the logged in system.
		/// </summary>
		/// <returns></returns>
		public bool GetReadPermissionEnabled()
		{
			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}

			try
			{
				WriteToStream("PERM");
				String res = _streamReader.ReadLine();
				if (!ValidateResponse(res, 212) || res.Length < 7)
				{
					throw new TelvarenCommunicationException();
				}

				if ((res[5] == 'r') == true)
				{
					return true;
				}
				return false;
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
		/// Determines if the user has write permissions for the logged in system.
		/// </summary>
		/// <returns></returns>
		public bool GetWritePermissionEnabled()
		{
			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}

			try
			{
				WriteToStream("PERM");
				String res = _streamReader.ReadLine();
				if (!ValidateResponse(res, 212) || res.Length < 7)
				{
					throw new TelvarenCommunicationException();
				}

				if ((res[6] == 'w') == true)
				{
					return true;
				}
				return false;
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
		#endregion // GetPermissionEnabled methods

		#region GetFileFromSystem methods
		/// <summary>
		/// Performs a very fast and efficient transfer of the file using
		/// server side transfer
		/// </summary>
		public void GetFileArrayFromSystem(ArrayList localFilenames, ArrayList remoteFilenames)
		{
			if (localFilenames == null)
				throw new ArgumentNullException("localFilenames");
			if (remoteFilenames == null)
				throw new ArgumentNullException("remoteFilenames");
			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			String res = null;
			try
			{
				SetMode();
				TcpListener conn = MakeListener();
				if (conn == null)
				{
					throw new TelvarenCommunicationException(Strings.FileTransferError);
				}
				try
				{
					for (int fileCount = 0; fileCount < localFilenames.Count; ++fileCount)
					{
						WriteToStream("RETR " + remoteFilenames[fileCount]);
						res = _streamReader.ReadLine();
						if (!ValidateResponse(res, 125, 150))
						{
							if (res.StartsWith("550 Permission"))
								throw new TelvarenFileOperationFailedException(Strings.InsufficientReadPermissions);
							throw new TelvarenFileNotFoundException((String)remoteFilenames[fileCount]);
						}
						using (FileStream w = new FileStream((String)localFilenames[fileCount], FileMode.Create, FileAccess.ReadWrite, FileShare.Read, 1024, false))
						{
							byte[] buf = new byte[1024];

							var recvpos = 0;
							Socket server = AcceptConnection(conn, out res);
							
							try
							{
								recvpos = server.Receive(buf, 0, 1024, SocketFlags.None);
								w.Write(buf, 0, recvpos);
								
								while (recvpos > 0)
								{
									recvpos = server.Receive(buf, 0, 1024, SocketFlags.None);
									w.Write(buf, 0, recvpos);
								}
							}
							finally
							{
								server.Shutdown(SocketShutdown.Both);
								server.Close();
							}
						}
						if (res == null)
						{
							res = _streamReader.ReadLine();
						}
					}
				}
				finally
				{
					conn.Stop();
				}
				if (res == null)
				{
					res = _streamReader.ReadLine();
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
		/// Performs a very fast and efficient transfer of the file using
		/// server side transfer
		/// </summary>
		public void GetFileFromSystem(String localFilename, String remoteFilename)
		{
			if (localFilename == null)
				localFilename = "";
			if (remoteFilename == null)
				remoteFilename = "";
			
			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			String res = null;
			try
			{
				SetMode();
				TcpListener conn = MakeListener();
				if (conn == null)
				{
					throw new TelvarenCommunicationException(Strings.FileTransferError);
				}
				try
				{
					using (FileStream w = new FileStream(localFilename, FileMode.Create, FileAccess.ReadWrite, FileShare.Read, 1024, false))
					{
						WriteToStream("RETR " + remoteFilename);

						res = _streamReader.ReadLine();
						if (!ValidateResponse(res, 125, 150))
						{
							w.Close();
							File.Delete(localFilename);
							if (res.StartsWith("550 Permission"))
								throw new TelvarenFileOperationFailedException(Strings.InsufficientReadPermissions);
							throw new TelvarenFileNotFoundException(remoteFilename);
						}

						byte[] buf = new byte[1024];

						var recvpos = 0;
						try
						{
							Socket server = AcceptConnection(conn, out res);
							try
							{
								recvpos = server.Receive(buf, 0, 1024, SocketFlags.None);
								w.Write(buf, 0, recvpos);
								while (recvpos > 0)
								{
									recvpos = server.Receive(buf, 0, 1024, SocketFlags.None);
									w.Write(buf, 0, recvpos);
								}
							}
							finally
                            {
                                server.Shutdown(SocketShutdown.Both);
                                server.Close();
                            }

							if (res == null)
							{
								res = _streamReader.ReadLine();
							}
							if (!ValidateResponse(res, 226, 250))
							{
								throw new TelvarenFileOperationFailedException(Strings.FileReadFailed);
							}
						}
						catch (Exception)
						{
							try
							{
								w.Close();
								File.Delete(localFilename);
							}
							catch (Exception)
							{
							}
							throw;
						}
					}
				}
				finally
				{
					conn.Stop();
				}
			}
			catch (UnauthorizedAccessException)
			{
				throw;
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
		/// Transfers the file from the scanner directly into a stream.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="remoteFilename"></param>
		public void ReadFileFromSystem(Stream stream, String remoteFilename)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			remoteFilename = remoteFilename == null ? "" : remoteFilename;
			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			String res = null;
			try
			{
				SetMode();
				TcpListener conn = MakeListener();
				if (conn == null)
				{
					throw new TelvarenCommunicationException(Strings.FileTransferError);
				}
				try
				{
					WriteToStream("RETR " + remoteFilename);

					res = _streamReader.ReadLine();
					if (!ValidateResponse(res, 125, 150))
					{
						if (res.StartsWith("550 Permission"))
							throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
						throw new TelvarenFileNotFoundException(remoteFilename);
					}

					byte[] buf = new byte[1024];

					var recvpos = 0;
					Socket server = AcceptConnection(conn, out res);
					try
					{
						recvpos = server.Receive(buf, 0, 1024, SocketFlags.None);
						stream.Write(buf, 0, recvpos);
						while (recvpos > 0)
						{
							recvpos = server.Receive(buf, 0, 1024, SocketFlags.None);
							stream.Write(buf, 0, recvpos);
						}
					}
					finally
                    {
                        server.Shutdown(SocketShutdown.Both);
                        server.Close();
                    }
					
					if (res == null)
					{
						res = _streamReader.ReadLine();
					}
					if (!ValidateResponse(res, 226, 250))
					{
						throw new TelvarenFileOperationFailedException(Strings.FileReadFailed);
					}
				}
				finally
				{
					conn.Stop();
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
		#endregion // GetFileFromSystem methods

		#region SendFileToSystem Methods
		/// <summary>
		/// Performs a very fast and efficient transfer of the file using
		/// server side transfer.
		/// </summary>
		/// <param name="localFilename"></param>
		/// <param name="remoteFilename"></param>
		public void SendFileToSystem(String localFilename, String remoteFilename)
		{
			if (localFilename == null)
				localFilename = "";
			if (remoteFilename == null)
				remoteFilename = "";

			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			if (!File.Exists(localFilename))
			{
				throw new FileNotFoundException();
			}
			using (FileStream stream = new FileStream(localFilename, FileMode.Open, FileAccess.Read, FileShare.Read, 1024, false))               
			{
				SendFileToSystem(stream, remoteFilename);
			}
		}

		/// <summary>
		/// Performs a very fast and efficient transfer of the stream.
		/// </summary>
		/// <param name="remoteFilename"></param>
		public void SendFileToSystem(Stream sourceStream, string remoteFilename)
		{
			bool begun = false;
			try
			{
				using (Stream destination = this.BeginSendFileToSystem(remoteFilename))
				{
					begun = true;
					byte[] buffer = new byte[1024];

					while (true)
					{
						int bytes = sourceStream.Read(buffer, 0, buffer.Length);

						if (bytes == 0)
							break;
						destination.Write(buffer, 0, bytes);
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
			finally
			{
				if (begun)
					this.EndSendFileToSystem();
			}
		}

		/// <summary>
		/// Begins the file transfer by returning a stream that the file can
		/// be written to using stream.Write() methods.
		/// </summary>
		/// <param name="remoteFilename"></param>
		/// <returns></returns>
		public NetworkStream BeginSendFileToSystem(string remoteFilename)
		{
			if (!_connectionOpen)
				throw new TelvarenNotConnectedException();
			if (remoteFilename == null)
				remoteFilename = "";

			_lastResponse = null;

			if (_targetStream != null)
			{
				_targetStream.Close();
				_targetStream = null;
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
			}

			try
			{
				this.SetMode();

				_tcpListener = MakeListener();

				if (_tcpListener == null)
					throw new TelvarenCommunicationException(Strings.FileTransferError);

				this.WriteToStream("STOR " + remoteFilename);

				_lastResponse = _streamReader.ReadLine();

				if (ValidateResponse(_lastResponse, 550))
				{
					throw new TelvarenFileOperationFailedException(Strings.FileStoreFailed);
				}

				if (!ValidateResponse(_lastResponse, 125, 150))
				{
					throw new TelvarenFileOperationFailedException(Strings.FileStoreFailed);
				}

				Socket server = AcceptConnection(_tcpListener, out _lastResponse);

				_targetStream = new NetworkStream(server, true);
			}
			catch (TelvarenException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new TelvarenCommunicationException(e);
			}

			return _targetStream;
		}

		/// <summary>
		/// Ends the file transfer begun by BeginSendFileToSystem (only if using BeginSendFileToSystem).
		/// Must call EndSendFileToSystem() after writing to the stream to close connections, resources
		/// and to verify success or failure.
		/// </summary>
		public void EndSendFileToSystem()
		{
			try
			{
				if (_targetStream != null)
				{
					_targetStream.Close();
					_targetStream = null;
				}

				if (_lastResponse == null && _streamReader != null)
				{
					_lastResponse = _streamReader.ReadLine();
				}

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
				}
			}
		}
		#endregion // SendFileToSystem Methods

		#region Disconnect method
		/// <summary>
		/// Disconnects the FTP object.
		/// </summary>
		public void Disconnect()
		{
			((IDisposable)this).Dispose();
		}
		#endregion // Disconnect method

		#region FileAccess methods
		/// <summary>
		/// Remove a file from the system.
		/// </summary>
		/// <param name="remoteFilename"></param>
		public void RemoveFile(String remoteFilename)
		{
			remoteFilename = remoteFilename == null ? "" : remoteFilename;

			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}

			try
			{
				WriteToStream("DELE " + remoteFilename);
				String res = _streamReader.ReadLine();
				if (!ValidateResponse(res, 250, 200))
				{
					if (res.StartsWith("550 Permission"))
						throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
					throw new TelvarenFileNotFoundException(remoteFilename);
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
		/// Lists all of the bare filenames in the default directory of a system.
		/// </summary>
		/// <returns></returns>
		public String[] GetFileList()
		{
			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			String[] fileList = null;
			try
			{
				String[] dirList = GetRawFileList(null);
				if (dirList.Length - 1 >= 1)
				{
					fileList = new String[dirList.Length - 1];
					for (int i = 0; i < dirList.Length - 1; ++i)
					{
						TelvarenFile f = ParseRawFileEntry(dirList[i]);
						if (f != null)
						{
							fileList[i] = f.Name;
						}
						else
						{
							fileList[i] = "";
						}
					}
				}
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
		/// Lists all of the TelvarenFile objects in a directory of a system.
		/// </summary>
		/// <returns></returns>
		public List<TelvarenFile> GetFileList(String directory)
		{
			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			List<TelvarenFile> fileList = new List<TelvarenFile>();
			try
			{
				String[] dirList = GetRawFileList(directory);
				if (dirList.Length - 1 >= 1)
				{
					for (int i = 0; i < dirList.Length - 1; ++i)
					{
						TelvarenFile f = ParseRawFileEntry(dirList[i]);
						if (f != null)
						{
							fileList.Add(f);
						}
					}
				}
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
		/// Rename a file on a system.
		/// </summary>
		/// <param name="remoteFilename"></param>
		/// <param name="newRemoteFilename"></param>
		public void RenameFile(String remoteFilename, String newRemoteFilename)
		{
			remoteFilename = remoteFilename == null ? "" : remoteFilename;
			newRemoteFilename = newRemoteFilename == null ? "" : newRemoteFilename;

			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			try
			{
				WriteToStream("RNFR " + remoteFilename);
				String res = _streamReader.ReadLine();
				if (!ValidateResponse(res, 350))
				{
					if (res.StartsWith("502"))
						throw new TelvarenFileOperationFailedException(Strings.FirmwareNotSupported);
					if (res.StartsWith("550 Permission"))
						throw new TelvarenFileOperationFailedException(Strings.InsufficientReadPermissions);

					throw new TelvarenFileNotFoundException(remoteFilename);
				}
				WriteToStream("RNTO " + newRemoteFilename);
				res = _streamReader.ReadLine();
				if (!ValidateResponse(res, 250))
				{
					if (res.StartsWith("550 Permission"))
						throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
					if (res.StartsWith("553"))
						throw new TelvarenFileOperationFailedException(Strings.FileAlreadyExists);

					throw new TelvarenFileNotFoundException(newRemoteFilename);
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
		#endregion // FileAccess methods

		#region Directory Access methods

		/// <summary>
		/// Create a directory on a system.
		/// </summary>
		/// <param name="remotePath"></param>
		public void CreateDirectory(String remotePath)
		{
			remotePath = remotePath == null ? "" : remotePath;

			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			try
			{
				WriteToStream("MKD " + remotePath);
				String res = _streamReader.ReadLine();
				if (!ValidateResponse(res, 250, 200))
				{
					if (res.StartsWith("550 Permission"))
					{
						throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
					}
					else if (res.StartsWith("502"))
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
		/// Remove a directory on a system. Must be empty to delete.
		/// </summary>
		/// <param name="remotePath"></param>
		public void RemoveDirectory(String remotePath)
		{
			remotePath = remotePath == null ? "" : remotePath;

			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			try
			{
				WriteToStream("RMD " + remotePath);
				String res = _streamReader.ReadLine();
				if (!ValidateResponse(res, 250, 200))
				{
					if (res.StartsWith("550 Permission"))
						throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
					if (res.StartsWith("502"))
						throw new TelvarenFileOperationFailedException(Strings.FirmwareNotSupported);

					throw new TelvarenFileNotFoundException(remotePath);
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
		/// Rename a directory on a system.
		/// </summary>
		/// <param name="remotePath"></param>
		/// <param name="newRemotePath"></param>
		public void RenameDirectory(String remotePath, String newRemotePath)
		{
			remotePath = remotePath == null ? "" : remotePath;
			newRemotePath = newRemotePath == null ? "" : newRemotePath;

			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}
			try
			{
				WriteToStream("RNFR " + remotePath);
				String res = _streamReader.ReadLine();
				if (!ValidateResponse(res, 350))
				{
					if (res.StartsWith("502"))
						throw new TelvarenFileOperationFailedException(Strings.FirmwareNotSupported);
					if (res.StartsWith("550 Permission"))
						throw new TelvarenFileOperationFailedException(Strings.InsufficientReadPermissions);

					throw new TelvarenFileNotFoundException(remotePath);
				}
				WriteToStream("RNTO " + newRemotePath);
				res = _streamReader.ReadLine();
				if (!ValidateResponse(res, 250))
				{
					if (res.StartsWith("550 Permission"))
						throw new TelvarenFileOperationFailedException(Strings.InsufficientWritePermissions);
					if (res.StartsWith("553"))
						throw new TelvarenFileOperationFailedException(Strings.FileAlreadyExists);

					throw new TelvarenFileNotFoundException(newRemotePath);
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

		#endregion // Directory Access methods

		#region SendCustomCommand method
		/// <summary>
		/// Send a custom FTP command and get the response string.
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="result"></param>
		/// <returns>true if success</returns>
		public bool SendCustomCommand(string cmd, out string result)
		{
			if (!_connectionOpen)
			{
				throw new TelvarenNotConnectedException();
			}

			try
			{
				WriteToStream(cmd);

				String res = _streamReader.ReadLine();

				if (!ValidateResponse(res, 200) || res.Length < 7)
				{
					result = res;
					return false;
				}
				else
				{
					result = null;
					return true;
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
		#endregion // SendCustomCommand method

		#endregion // Public Methods

		#region Internal and Private Methods

		internal static IPAddress DnsResolve(string hostName)
		{
			if (hostName == null || hostName.Length == 0)
				throw new TelvarenCommunicationException(Strings.InvalidHostName);

			// Check to see if this is an IP address instead of a hostname.  Some code in
			// the TV (legacy code?) was not able to handle hostnames, just IP addresses.
			// To make everything work, this code allows an IP address to be returned for
			// use with connections, pings, etc.
			if ((hostName[0] >= '0' && hostName[0] <= '9') || (hostName.IndexOf('.') >= 0))
			{
				try
				{
					return IPAddress.Parse(hostName);
				}
				catch (FormatException)
				{
				}
			}
			try
			{
				System.Net.IPHostEntry ipHost = Dns.GetHostEntry(hostName);
				if (ipHost == null)
					throw new TelvarenCommunicationException(Strings.InvalidHostName);
				foreach (IPAddress addr in ipHost.AddressList)
				{
					if (addr.AddressFamily == AddressFamily.InterNetwork)
					{
						return IPAddress.Parse(addr.ToString());
					}
				}
			}
			catch (SocketException se)
			{
				throw new TelvarenCommunicationException(Strings.InvalidHostName, se);
			}
			
			throw new TelvarenCommunicationException(Strings.InvalidHostName);
		}

		private TelvarenFile ParseRawFileEntry(String fileLine)
		{
			if (fileLine.Length <= 39)
				return null;

			if ((fileLine[0] >= '0' && fileLine[0] <= '9'))
			{
				string trimmedLine = fileLine.TrimEnd('\r');
				string filename = trimmedLine.Remove(0, 39);
				
				string typeString = trimmedLine.Substring(24, 5);
				bool isDir = (typeString == "<DIR>");
				string sizeString = trimmedLine.Substring(29, 9);
				
				int size = 0;
				if (!isDir)
					size = Convert.ToInt32(sizeString, CultureInfo.InvariantCulture);
				
				return new TelvarenFile(filename, size, isDir);
			}
			else
			{
				string trimmedLine = fileLine.TrimEnd('\r');
				
				// check for read-only or hidden files - we still need to return them in the list
				bool isDir = (trimmedLine[0] == 'd');
				string filename = trimmedLine.Remove(0, 51);
				string sizeString = trimmedLine.Substring(30, 7);

				int size = 0;
				if (!isDir)
					size = Convert.ToInt32(sizeString, CultureInfo.InvariantCulture);

				return new TelvarenFile(filename, size, isDir);
			}
		}

		private String[] GetRawFileList(String directory)
		{
			String[] fileList = null;
			using (MemoryStream mem = new MemoryStream(1024))
			{
				String res = null;
				SetMode();
				TcpListener conn = MakeListener();
				if (conn == null)
				{
					throw new TelvarenCommunicationException(Strings.FileTransferError);
				}
				try
				{
					if (directory != null && directory.Length > 0)
					{
						WriteToStream("LIST " + directory);
					}
					else
					{
						WriteToStream("LIST");
					}

					res = _streamReader.ReadLine();
					if (!ValidateResponse(res, 125, 150))
					{
						throw new TelvarenFileOperationFailedException();
					}

					byte[] buf = new byte[1024];

					var recvpos = 0;
					Socket server = AcceptConnection(conn, out res);
					try
					{
						recvpos = server.Receive(buf, 0, 1024, SocketFlags.None);
						mem.Write(buf, 0, recvpos);
						while (recvpos > 0)
						{
							recvpos = server.Receive(buf, 0, 1024, SocketFlags.None);
							mem.Write(buf, 0, recvpos);
						}
					}
					finally
					{
						server.Shutdown(SocketShutdown.Both);
						server.Close();
					}
					
					byte[] foo = mem.ToArray();
					String rawListing = _encoding.GetString(foo, 0, foo.Length);

					fileList = rawListing.Split('\n');
					if (res == null)
					{
						res = _streamReader.ReadLine();
					}
					
					if (!ValidateResponse(res, 226, 250))
					{
						throw new TelvarenFileOperationFailedException(Strings.FileReadFailed);
					}
				}
				finally
				{
					conn.Stop();
				}
			}
			return fileList;
		}

		private String RemovePath(String remoteFilename)
		{
			int lastDirIndex = remoteFilename.LastIndexOf('/');
			if (lastDirIndex >= 0)
			{
				remoteFilename = remoteFilename.Substring(lastDirIndex + 1);
			}
			return remoteFilename;
		}

		private void WriteToStream(String command)
		{
			if (command != null)
				command = command.Replace("\r", "").Replace("\n", "");
			byte[] buf = _encoding.GetBytes(command + "\r\n");
			_networkStream.Write(buf, 0, buf.Length);
		}

		private bool SetMode()
		{
			switch (_mode)
			{
				case TransferMode.Ascii :
					WriteToStream("TYPE A");
					String res = _streamReader.ReadLine();
					return ValidateResponse(res, 200);
				case TransferMode.Binary :
					WriteToStream("TYPE I");
					res = _streamReader.ReadLine();
					return ValidateResponse(res, 200);
				default :
					return false;
			}
		}

		private TcpListener MakeListener()
		{
			IPEndPoint ep = (IPEndPoint)_tcpClient.LocalEndPoint;

			TcpListener p = new TcpListener(ep.Address, 0);
			p.Start();
			IPEndPoint listener = (IPEndPoint)p.LocalEndpoint;
			String ipAddress = listener.Address.ToString().Replace(".", ",");
			int port = listener.Port;
			int hi = (port & 0xFF00) >> 8;
			int lo = port & 0x00FF;
			String portCommand = "PORT " + ipAddress + "," + hi.ToString(CultureInfo.InvariantCulture) + "," + lo.ToString(CultureInfo.InvariantCulture);
			WriteToStream(portCommand);
			String res = _streamReader.ReadLine();
			if (!ValidateResponse(res, 200))
			{
				p.Stop();
				p = null;
			}
			return p;
		}


		private Socket AcceptConnection(TcpListener conn, out String response)
		{
			const int secondsToWaitForConnection = 30;
			var secondsLeftToWaitForConnection = secondsToWaitForConnection * 1000;
			var startTickCount = Environment.TickCount;
			response = null;
			var sockets = new System.Collections.ArrayList();
			sockets.Add(conn.Server);
			sockets.Add(_tcpClient);
			Socket.Select(sockets, null, null, secondsLeftToWaitForConnection * 1000);

			// if there was neither a timeout, 
			// the server has sent a message indicating end of connection
			// and the listen connection does not have anything pending, then throw
			if (sockets.Contains(_tcpClient)) 
			{
				response = _streamReader.ReadLine();
				if (!ValidateResponse(response, 226))
				{
					TelvarenTrace.TraceError(response);
					throw new TelvarenCommunicationException(Strings.FileTransferError);
				}
				if (!sockets.Contains(conn.Server))
				{
					secondsLeftToWaitForConnection -= (Environment.TickCount - startTickCount);
					if (secondsLeftToWaitForConnection > 0 && secondsLeftToWaitForConnection < (secondsToWaitForConnection * 1000))
					{
						conn.Server.Poll(secondsLeftToWaitForConnection * 1000, SelectMode.SelectRead);
					}
				}
			}
			if (!conn.Pending())
			{
				throw new TelvarenCommunicationException(Strings.FileTransferError);
			}
			return conn.AcceptSocket();
		}

		private bool ValidateResponse(String resp, int val1)
		{
			resp = resp.Substring(0, 3);
		
			return (resp == val1.ToString(CultureInfo.InvariantCulture));
		}
		
		private bool ValidateResponse(String resp, int val1, int val2)
		{
			resp = resp.Substring(0, 3);
		
			return (resp == val1.ToString(CultureInfo.InvariantCulture) ||
				resp == val2.ToString(CultureInfo.InvariantCulture));
		}

		#endregion
	}
	#endregion // TelvarenFtpClient Class
}
