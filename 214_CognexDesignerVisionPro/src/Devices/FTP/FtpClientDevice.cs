using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Designer.VisionPro.Internal;
using Cognex.Diagnostics.Logging;
using FluentFTP;
using System;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Cognex.Designer.VisionPro.Devices.FTP
{
    using Resources = Cognex.Designer.VisionPro.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    ///     FTP Client base class for FTP devices.
    /// </summary>
    [TypeName("FtpClientDevice"), DisplayName(typeof(Resources), "FTPClient"), Category(typeof(Resources), "FTP")]
    [Parameter(typeof(Resources), 0, nameof(RemoteAddress), nameof(RemoteAddress), typeof(string), "127.0.0.1")]
    [Parameter(typeof(Resources), 1, nameof(PortNumber), nameof(PortNumber), typeof(int), 21, "int", 0, 65535)]
    [Parameter(typeof(Resources), 2, nameof(UserName), nameof(UserName), typeof(string), "")]
    [Parameter(typeof(Resources), 3, nameof(Password), nameof(Password), typeof(string), "", "password")]
    public class FtpClientDevice : Cognex.Designer.Devices.Device, IApplicationComponent, IDisposable, IRemoteRecorder, Cognex.Designer.Devices.IDeviceDescription
    {
        #region Public Constructors
        /// <summary>
        ///     Initializes a new instance of the FtpClient.
        /// </summary>
        public FtpClientDevice()
        {
            _logger = LogManager.GetLogger(typeof(FtpClientDevice));
            // One client lives as long as the device. Host, port and credentials are copied into
            // it only in InternalConnect, so property changes take effect at the next connect.
            _client = new FtpClient();
            _networkCredentials = new NetworkCredential();
        }
        #endregion Public Constructors
        #region IApplicationComponent implementation
        /// <summary>
        ///     Disposes the used resources for the device and the contained FtpClient.
        /// </summary>
        public void Dispose()
        {
            var client = _client;
            if (client == null)
            {
                return;
            }

            client.Dispose();
        }
        #endregion IApplicationComponent implementation
        #region Public Properties
        /// <summary>
        /// Gets/Sets the password used in the URI.
        /// </summary>
        [Saved]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        /// <summary>
        /// Gets/Sets the port number for the connection with the FTP Server.
        /// </summary>
        [Saved]
        public int PortNumber
        {
            get { return _portNumber; }
            set
            {
                _portNumber = value;
                OnPropertyChanged(nameof(PortNumber));
            }
        }

        /// <summary>
        /// Gets/Sets the hostname or IP address of the server.
        /// </summary>
        [Saved]
        public string RemoteAddress
        {
            get { return _remoteAddress; }
            set
            {
                _remoteAddress = value;
                OnPropertyChanged(nameof(RemoteAddress));
            }
        }
        /// <summary>
        /// Gets/Sets the username used in the URI.
        /// </summary>
        [Saved]
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }
        #endregion Public Properties
        #region Public Methods
        /// <summary>
        ///     Append a text.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="text">The text.</param>
        [Published]
        public void AppendText(string filePath, string text)
        {
            // The parent folder is created first so that text can be appended to a path in a
            // folder that does not exist yet.
            _client.CreateDirectory(Path.GetDirectoryName(filePath));

            // Binary mode sends the UTF-8 bytes unchanged, with no line-ending conversion by the
            // transfer.
            using (Stream stream = _client.OpenAppend(filePath, FtpDataType.Binary))
            {
                byte[] contentBytes = Encoding.UTF8.GetBytes(text);
                stream.Write(contentBytes, 0, contentBytes.Length);
            }

            // This reads the server's reply once the stream is closed. The returned flag is not
            // used, so a failed reply shows only in the log and the caller sees no exception.
            ValidateServerResponse();
        }

        /// <summary>
        /// Returns if the device can be reconnected currently.
        /// </summary>
        public override bool CanReconnect()
        {
            // Reconnecting is always allowed, whatever the current state.
            return true;
        }

        /// <summary>
        ///     Delete a directory.
        /// </summary>
        /// <param name="dirPath"></param>
        [Published]
        public void DeleteDirectory(string dirPath)
        {
            // A missing directory is only logged, so repeated deletes do not throw.
            if (_client.DirectoryExists(dirPath))
                _client.DeleteDirectory(dirPath);
            else
                _logger.Warn("Directory '" + dirPath + "' doesn't exist.");
        }

        /// <summary>
        ///    Delete a file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        [Published]
        public void DeleteFile(string filePath)
        {
            // A missing file is only logged, so repeated deletes do not throw.
            if (_client.FileExists(filePath))
                _client.DeleteFile(filePath);
            else
                _logger.Warn("File '" + filePath + "' doesn't exist.");
        }

        /// <summary>
        ///     Gets the device description.
        /// </summary>
        public string Description
        {
            get
            {
                var description = new StringBuilder();

                // Password is left out of the description on purpose. Only name, type, port,
                // address and user are listed.
                description.AppendLine("Name = " + Name);
                description.AppendLine("Type = FTPClient");
                description.AppendLine(string.Format("{0} = {1}", nameof(PortNumber), PortNumber));
                description.AppendLine("RemoteAddress = " + RemoteAddress);
                description.Append("UserName = " + UserName);

                return description.ToString();
            }
        }

        /// <summary>
        ///    Check if a directory exists.
        /// </summary>
        /// <param name="dirPath">The directory path.</param>
        [Published]
        public bool DirectoryExists(string dirPath)
        {
            return _client.DirectoryExists(dirPath);
        }

        /// <summary>
        ///    Check if a file exists.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        [Published]
        public bool FileExists(string filePath)
        {
            return _client.FileExists(filePath);
        }

        public Stream OpenWriteStream(string remoteFilePath)
        {
            // The caller owns the returned stream and must close it. No server reply is read here.
            _client.CreateDirectory(Path.GetDirectoryName(remoteFilePath));
            return _client.OpenWrite(remoteFilePath, FtpDataType.Binary, true);
        }

        /// <summary>
        ///     Reads a text file. The maximal file size is 5 MB.
        /// </summary>
        /// <param name="filePath">The path to the file in the user directory.</param>
        [Published]
        public string ReadText(string filePath)
        {
            // The limit is 5,000,000 bytes, a little below 5 MiB (5,242,880). A size of -1 means
            // the size is unknown, which passes this check, so the download then runs without a
            // cap. This exception is thrown outside the try, so it is not logged.
            if (_client.GetFileSize(filePath) > 5000000L)
            {
                throw new ArgumentOutOfRangeException(nameof(filePath),
                                                      string.Format("File is too big, size have to be less than {0} bytes", 5000000L));
            }

            using (var memoryStream = new MemoryStream())
            {
                try
                {
                    // A false result becomes an exception here. The catch below logs it together
                    // with any download error and rethrows it.
                    if (_client.Download(memoryStream, filePath))
                    {
                        // Rewinding is needed because the download leaves the position at the end,
                        // and ReadToEnd would then return an empty string.
                        memoryStream.Position = 0;
                        using (var reader = new StreamReader(memoryStream, Encoding.UTF8))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                    else
                    {
                        throw new Exception("Cannot read text from file: " + filePath);
                    }
                }
                catch (Exception ex)
                {
                    _logger.WarnException(Name + " Unable to read text from file: " + filePath, ex);
                    throw;
                }
            }
        }

        /// <summary>
        ///     This method is used to reconnect the device.
        /// </summary>
        /// <param name="newConfiguration"></param>
        [Published]
        public void Reconfigure(Dictionary<string, object> newConfiguration)
        {
            // Validation runs before Reconnect, so the new values are checked before they are
            // applied.
            if (newConfiguration == null)
            {
                throw new ArgumentNullException(nameof(newConfiguration));
            }

            // validate configuration
            ValidateParameters(GetType(), newConfiguration);

            // reconnect device with new configuration
            Reconnect(newConfiguration);
        }

        /// <summary>
        ///     Used to check a FTP server response message.
        /// </summary>
        public bool ValidateServerResponse()
        {
            // This reads the server's next reply. A failure is logged and returned as false, never
            // thrown.
            FtpReply responseCode = this._client.GetReply();

            // Check error message and validate the upload success
            if (!responseCode.Success)
            {
                this._logger.Warn("Fail to upload #" + responseCode.ErrorMessage);
                return (false);
            }
            else
            {
                return (true);
            }
        }

        /// <summary>
        ///     Writes a text in a user directory as a txt file.
        /// </summary>
        /// <param name="filePath">The file name.</param>
        /// <param name="text">The text.</param>
        [Published]
        public void WriteText(string filePath, string text)
        {
            var contentBytes = Encoding.UTF8.GetBytes(text);
            // The fourth argument lets the upload create missing remote folders, so no
            // CreateDirectory call is made first, unlike in AppendText.
            _client.Upload(contentBytes, filePath, FtpRemoteExists.AppendNoCheck, true, null);
        }
        #endregion Public Methods
        #region Internal
        /// <summary>
        ///     Gets the UID for the FTP device.
        /// </summary>
        protected override string GetUID()
        {
            // the User name, the remote address and the port number together is valid for a unique FTP device
            return string.Format("{0}@{1}:{2}", UserName, RemoteAddress, PortNumber);
        }
        /// <summary>
        ///     Checks the status of the device.
        /// </summary>
        /// <returns></returns>
        protected override bool InternalCheck()
        {
            // The check is just the connection state, with no round trip to the server.
            return InternalIsConnected();
        }
        /// <summary>
        ///     Internally connects to the specified device.
        /// </summary>
        protected override void InternalConnect()
        {
            try
            {
                _networkCredentials.UserName = UserName;
                _networkCredentials.Password = Password;
                _client.Host = RemoteAddress;
                _client.Port = PortNumber;
                _client.Credentials = _networkCredentials;
                // The wait applies only after a failed attempt. Retries then pause 1 s before
                // connecting, and a successful connect clears the flag.
                if (_resetConnection)
                {
                    Thread.Sleep(1000);
                }
                _client.Connect();
                _isClientConnected = true;
                _resetConnection = false;
                // The base connect runs only after the client has actually connected.
                base.InternalConnect();
                _logger.Info("FTP client device " + Name + " is connected.");
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so InternalConnect never throws. A failure shows
                // only in the log and as a false connection state.
                _isClientConnected = false;
                _resetConnection = true;

                _logger.ErrorException("FTP client device " + Name + " Connection error: " + ex.Message, ex);
            }
        }
        /// <summary>
        ///     Disconnects the device.
        /// </summary>
        protected override void InternalDisconnect()
        {
            _client.Disconnect();
            // The flag is cleared even though the client object is kept, so it can be connected
            // again later.
            _isClientConnected = false;
            base.InternalDisconnect();
        }
        /// <summary>
        ///     Returns if the device is still connected.
        /// </summary>
        protected override bool InternalIsConnected()
        {
            // Both values must agree. A dropped link makes the client report false even while the
            // flag is still true, and a failed connect leaves the flag false.
            if (_client != null && _client.IsConnected)
            {
                return _isClientConnected;
            }

            return false;
        }
        #endregion Internal
        #region Fields
        private readonly FtpClient _client;
        private readonly NetworkCredential _networkCredentials;
        private readonly ILogger _logger;
        private bool _isClientConnected;
        private string _password;
        private int _portNumber;
        private string _remoteAddress;
        private bool _resetConnection;
        private string _userName;
        #endregion Fields
    }
}
