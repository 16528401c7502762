/*
 * Exposes an FTP server as a designer device built on one FluentFTP client that lives as long as
 * the device. The saved address, port, user and password are copied into the client only inside
 * InternalConnect, so changed values take effect at the next connect or Reconfigure. The published
 * file methods all work through that same client. Connection state needs both the client's own
 * IsConnected and the isConnected flag. After a failed connect, the next attempt waits one second
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using FluentFTP;

namespace Cognex.Designer.VisionPro.Devices.FTP
{
    [CategoryAttribute(typeof(Resources), "FTP")]
    [DisplayNameAttribute(typeof(Resources), "FTPClient")]
    [ParameterAttribute(typeof(Resources), 0f, nameof(RemoteAddress), nameof(RemoteAddress), typeof(string), "127.0.0.1")]
    [ParameterAttribute(typeof(Resources), 1f, nameof(PortNumber), nameof(PortNumber), typeof(int), 21, "int", 0, 65535)]
    [ParameterAttribute(typeof(Resources), 2f, nameof(UserName), nameof(UserName), typeof(string), "")]
    [ParameterAttribute(typeof(Resources), 3f, nameof(Password), nameof(Password), typeof(string), "", "password")]
    [TypeName(nameof(FtpClientDevice))]
    public class FtpClientDevice : Device, IDisposable, IRemoteRecorder
    {
        /// <summary>
        /// Creates the client and the credential object once; each connect reconfigures these same
        /// instances rather than replacing them.
        /// </summary>
        public FtpClientDevice()
        {
            logger = LogManager.GetLogger(typeof(FtpClientDevice));
            client = new FtpClient();
            credentials = new NetworkCredential();
        }

        /// <summary>
        /// Releases only the FTP client; it does not call InternalDisconnect or reset isConnected.
        /// </summary>
        public void Dispose()
        {
            var ftpClient = client;
            if (ftpClient == null)
            {
                return;
            }
            ftpClient.Dispose();
        }

        /// <summary>
        /// The setter raises a change notification but does not touch the client; the new value is
        /// used at the next connect.
        /// </summary>
        [SavedAttribute]
        public string Password
        {
            get => password;
            set
            {
                password = value;
                base.OnPropertyChanged(GetString(6260));
            }
        }

        /// <summary>
        /// The 0 to 65535 range is declared in the class's ParameterAttribute; this setter stores
        /// any int without checking it.
        /// </summary>
        [SavedAttribute]
        public int PortNumber
        {
            get => portNumber;
            set
            {
                portNumber = value;
                base.OnPropertyChanged(GetString(6392));
            }
        }

        [SavedAttribute]
        public string RemoteAddress
        {
            get => remoteAddress;
            set
            {
                remoteAddress = value;
                base.OnPropertyChanged(GetString(6568));
            }
        }

        [SavedAttribute]
        public string UserName
        {
            get => userName;
            set
            {
                userName = value;
                base.OnPropertyChanged(GetString(9656));
            }
        }

        /// <summary>
        /// The parent directory is derived from the remote path with Path.GetDirectoryName and
        /// created first. The text is then appended as UTF-8 bytes, and the stream is closed before
        /// the server's reply is read. A failed reply is only logged as a warning; no exception is
        /// raised for it.
        /// </summary>
        [PublishedAttribute]
        public void AppendText(string filePath, string text)
        {
            client.CreateDirectory(Path.GetDirectoryName(filePath));
            using (Stream stream = client.OpenAppend(filePath, FtpDataType.Binary))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
            }
            ValidateServerResponse();
        }

        /// <summary>
        /// Returning true lets the base device attempt reconnection.
        /// </summary>
        public override bool CanReconnect() => true;

        /// <summary>
        /// A directory that does not exist only produces a warning; no exception is raised.
        /// </summary>
        [PublishedAttribute]
        public void DeleteDirectory(string dirPath)
        {
            if (client.DirectoryExists(dirPath))
            {
                client.DeleteDirectory(dirPath);
            }
            else
            {
                logger.Warn(string.Concat(GetString(26628), dirPath, GetString(3202)));
            }
        }

        /// <summary>
        /// A file that does not exist only produces a warning, matching DeleteDirectory.
        /// </summary>
        [PublishedAttribute]
        public void DeleteFile(string filePath)
        {
            if (client.FileExists(filePath))
            {
                client.DeleteFile(filePath);
            }
            else
            {
                logger.Warn(string.Concat(GetString(26708), filePath, GetString(3202)));
            }
        }

        /// <summary>
        /// Builds multi-line text from the device name, port, address and user; the password is
        /// never included.
        /// </summary>
        public string Description
        {
            get
            {
                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Concat(GetString(26778), base.Name));
                stringBuilder.AppendLine(GetString(26794));
                stringBuilder.AppendLine(string.Format(GetString(26016), GetString(6392), PortNumber));
                stringBuilder.AppendLine(GetString(26840) + RemoteAddress);
                stringBuilder.Append(GetString(26874) + UserName);
                return stringBuilder.ToString();
            }
        }

        [PublishedAttribute]
        public bool DirectoryExists(string dirPath) => client.DirectoryExists(dirPath);

        [PublishedAttribute]
        public bool FileExists(string filePath) => client.FileExists(filePath);

        /// <summary>
        /// The caller owns the returned stream and must dispose it. The parent directory is created
        /// first, as in AppendText.
        /// </summary>
        public Stream OpenWriteStream(string remoteFilePath)
        {
            client.CreateDirectory(Path.GetDirectoryName(remoteFilePath));
            return client.OpenWrite(remoteFilePath, FtpDataType.Binary, true);
        }

        [PublishedAttribute]
        public string ReadText(string filePath)
        {
            // Files over 5,000,000 bytes are rejected before any download, and this throw sits
            // outside the try, so it is not logged.
            if (client.GetFileSize(filePath, -1L) > 5000000L)
            {
                throw new ArgumentOutOfRangeException(GetString(26898), string.Format(GetString(26918), 5000000L));
            }
            using (var memoryStream = new MemoryStream())
            {
                try
                {
                    if (!client.Download(memoryStream, filePath, 0L, null))
                    {
                        throw new Exception(string.Concat(GetString(27018), filePath, GetString(3202)));
                    }
                    // Download leaves the stream positioned at its end, so it is rewound before
                    // decoding, or ReadToEnd would return an empty string.
                    memoryStream.Position = 0L;
                    using (var streamReader = new StreamReader(memoryStream, Encoding.UTF8))
                    {
                        return streamReader.ReadToEnd();
                    }
                }
                catch (Exception exception)
                {
                    // Every failure, including Download returning false, is logged with the device
                    // name and then rethrown unchanged.
                    logger.WarnException(string.Concat(base.Name, GetString(27086), filePath, GetString(3202)), exception);
                    throw;
                }
            }
        }

        [PublishedAttribute]
        public void Reconfigure(Dictionary<string, object> newConfiguration)
        {
            // Null is rejected before validation. The dictionary is then checked against this
            // runtime type's parameter attributes and passed to Reconnect.
            if (newConfiguration == null)
            {
                throw new ArgumentNullException(GetString(27162));
            }
            ValidateParameters(GetType(), newConfiguration);
            Reconnect(newConfiguration);
        }

        /// <summary>
        /// Reads the next server reply. It returns false and logs the server's error message when
        /// the reply is not a success.
        /// </summary>
        public bool ValidateServerResponse()
        {
            FtpReply reply = client.GetReply();
            if (!reply.Success)
            {
                logger.Warn(GetString(27198) + reply.ErrorMessage);
                return false;
            }
            return true;
        }

        [PublishedAttribute]
        public void WriteText(string filePath, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            // Overwrites any existing file. The true argument asks Upload to create missing remote
            // directories, so no explicit CreateDirectory is needed here.
            client.Upload(bytes, filePath, FtpRemoteExists.Overwrite, true, null);
        }

        /// <summary>
        /// The UID depends only on user, address and port, not on the password.
        /// </summary>
        protected override string GetUID() =>
            string.Format(GetString(27268), UserName, RemoteAddress, PortNumber);

        protected override bool InternalCheck() => InternalIsConnected();

        /// <summary>
        /// Exceptions are caught and logged rather than thrown, so callers learn of a failure only
        /// through the connection state. base.InternalConnect runs only after client.Connect
        /// succeeds.
        /// </summary>
        protected override void InternalConnect()
        {
            try
            {
                credentials.UserName = UserName;
                credentials.Password = Password;
                client.Credentials = credentials;
                client.Host = RemoteAddress;
                client.Port = PortNumber;
                if (lastConnectFailed)
                {
                    // Throttles repeated retries: each attempt after a failure waits one second
                    // before dialing.
                    Thread.Sleep(1000);
                }
                client.Connect();
                isConnected = true;
                lastConnectFailed = false;
                base.InternalConnect();
                logger.Info(string.Concat(GetString(27306), base.Name, GetString(27334)));
            }
            catch (Exception ex)
            {
                isConnected = false;
                lastConnectFailed = true;
                logger.ErrorException(string.Concat(GetString(27306), base.Name, GetString(27382), ex.Message), ex);
            }
        }

        protected override void InternalDisconnect()
        {
            // An exception from client.Disconnect propagates, leaving isConnected unchanged.
            client.Disconnect();
            isConnected = false;
            base.InternalDisconnect();
        }

        protected override bool InternalIsConnected()
        {
            // Both conditions are required. If the server drops the link, client.IsConnected
            // becomes false even though isConnected is still true.
            if (client != null && client.IsConnected)
            {
                return isConnected;
            }
            return false;
        }

        /// <summary>
        /// All log, exception and property-name text is looked up by numeric id.
        /// </summary>
        private static string GetString(int id) =>
            dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(id);

        private readonly FtpClient client;

        private readonly NetworkCredential credentials;

        private readonly ILogger logger;

        private bool isConnected;

        private string password;

        private int portNumber;

        private string remoteAddress;

        /// <summary>
        /// Set by a failed InternalConnect and cleared by a successful one; it controls the
        /// one-second retry delay.
        /// </summary>
        private bool lastConnectFailed;

        private string userName;
    }
}
